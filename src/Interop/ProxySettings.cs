/*
 * COM-exposed proxy configuration. Its URL, credentials, proxy type and authorization type are set
 * once by the constructor and are read-only afterwards.
 */
using System.Runtime.InteropServices;

namespace SolraDex.ESuite.PbD.TsId.Interop
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IProxySettings))]
	[ProgId("SolraDex.ESuite.PbD.TsId.Interop.ProxySettings")]
	[Guid("568D5094-6008-43AD-848E-683E95DB42FD")]
	public class ProxySettings : IProxySettings
	{
		/// <summary>
		/// Values are stored exactly as given, with no null or format checks, so callers must
		/// supply a usable URL and credentials.
		/// </summary>
		public ProxySettings(string proxyUrl, string userName, string userPassword, ProxyType proxyType, ProxyAuthorizationType proxyAuthorizationType)
		{
			this.ProxyUrl = proxyUrl;
			this.UserName = userName;
			this.UserPassword = userPassword;
			this.ProxyType = proxyType;
			this.ProxyAuthorizationType = proxyAuthorizationType;
		}

		public string ProxyUrl { get; private set; }
		public string UserName { get; private set; }
		public string UserPassword { get; private set; }
		public ProxyType ProxyType { get; private set; }
		public ProxyAuthorizationType ProxyAuthorizationType { get; private set; }
	}
}
