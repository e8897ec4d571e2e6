/*
 * COM-exposed, read-only snapshot of a signed-in user: identity fields, a token, a session token,
 * and a flag for offline authentication. The constructor is internal, so only this assembly
 * creates accounts, and COM clients read them through IAccount.
 */
using System;
using System.Runtime.InteropServices;

using SolraDex.ESuite.PbD.TsId.Interop;

namespace SolraDex.ESuite.PbD.TsId.Models
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAccount))]
	[ProgId("SolraDex.ESuite.PbD.TsId.Models.Account")]
	[Guid("B7F681C5-5F92-4C8A-A920-A60821D729B2")]
	public class Account : IAccount
	{
		/// <summary>
		/// Parameter order differs from the property order: name and surname come before the
		/// tokens, so positional calls must follow this list.
		/// </summary>
		internal Account(string userCode, string userName, string name, string surname, string token, string sessionToken, string email, bool authenticatedOffline)
		{
			this.UserCode = userCode;
			this.UserName = userName;
			this.Name = name;
			this.Surname = surname;
			this.Token = token;
			this.SessionToken = sessionToken;
			this.Email = email;
			this.AuthenticatedOffline = authenticatedOffline;
		}

		public string UserCode { get; private set; }
		public string UserName { get; private set; }
		public string Token { get; private set; }
		public string SessionToken { get; private set; }
		public string Name { get; private set; }
		public string Surname { get; private set; }
		public string Email { get; private set; }
		public bool AuthenticatedOffline { get; private set; }
	}
}
