using System;
using System.Runtime.InteropServices;
using SolraDex.ESuite.PbD.TsId.Models;

#if INTEROP
namespace SolraDex.ESuite.PbD.TsId.Interop
{
	[Guid("CDDEEAB3-BF8F-4E94-8317-C911A7D784D6")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface IApplicationCredential
	{
		#region Properties
		string Code { get; set; }
		string AESKey { get; set; }
		string AESIV { get; set; }

		#endregion Properties

		#region Methods
		#endregion Methods
	}
}
#endif

#if INTEROP
namespace SolraDex.ESuite.PbD.TsId.Interop
{
	[Guid("C6C70B79-2F91-4D13-AFBB-39545EF0AC9B")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface IProxySettings
	{
		#region Properties
		string ProxyUrl { get; }
		string UserName { get; }
		string UserPassword { get; }
		ProxyType ProxyType { get; }
		ProxyAuthorizationType ProxyAuthorizationType { get; }
		#endregion Properties

		#region Methods
		#endregion Methods
	}
}
#endif

#if INTEROP
namespace SolraDex.ESuite.PbD.TsId.Interop
{
	[Guid("D10574ED-F29D-4BB7-9DC6-529F182CE4FA")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface IAuthentication
	{
		#region Properties
		#endregion Properties

		#region Methods
		void Initialize(ApplicationCredential applicationCredential);
		void InitializeWithProxy(ApplicationCredential applicationCredential, ProxySettings proxySettings);

		Account SignIn(string name, string password);
		bool OnStage { get; set; }
		#endregion Methods
	}
}
#endif

#if INTEROP
namespace SolraDex.ESuite.PbD.TsId.Interop
{
	[Guid("EBD3B273-4ECA-45AD-A077-EED291089D34")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface IAccount
	{
		#region Properties
		string UserCode { get; }
		string UserName { get; }
		string Token { get; }
		string SessionToken { get; }
		string Name { get; }
		string Surname { get; }
		string Email { get; }
		bool AuthenticatedOffline { get; }
		#endregion Properties
	}
}
#endif

#region Enums

#if INTEROP

namespace SolraDex.ESuite.PbD.TsId.Interop
{
	[Guid("4829BD8F-46EB-4807-AD1E-8B707FBD1787")]
	[ComVisible(true)]
	public enum ProxyType
	{
		Http = 0,
		Http_1_0 = 1,
		Https = 2,
		Socks4 = 3,
		Socks5 = 4,
		Soscks4A = 5,
		Soscks5_Hostname = 6
	}
}

namespace SolraDex.ESuite.PbD.TsId.Interop
{
	[Guid("76DD00C4-208C-435A-A966-6DAE89045FA4")]
	[ComVisible(true)]
	public enum ProxyAuthorizationType
	{
		None = 0,
		Basic = 1,
		Digest = 2,
		Negotiate = 3,
		Ntlm = 4,
		Digest_IE = 5,
		Ntlm_WB = 6,
		Only = 7
	}
}
#endif

#endregion
