/*
 * Holds proxy connection settings and converts its enum values into the native client's proxy and
 * authorization constants. Authentication passes those constants to SetConfig.
 */
namespace SolraDex.ESuite.PbD.TsId.Models
{
	public class ProxySettings
	{
		public ProxySettings(string proxyUrl, string userName, string userPassword, ProxyType proxyType, ProxyAuthorizationType proxyAuthorizationType)
		{
			this.ProxyUrl = proxyUrl;
			this.UserName = userName;
			this.UserPassword = userPassword;
			this.ProxyType = proxyType;
			this.ProxyAuthorizationType = proxyAuthorizationType;
		}

		/// <summary>
		/// Enum values from the COM type are cast by number, so both enum sets must keep matching
		/// numeric values. A number with no matching member passes through the cast and lands on
		/// the defaults in the conversions below.
		/// </summary>
		internal ProxySettings(Interop.ProxySettings proxySettings)
		{
			this.ProxyUrl = proxySettings.ProxyUrl;
			this.UserName = proxySettings.UserName;
			this.UserPassword = proxySettings.UserPassword;
			this.ProxyType = (ProxyType)proxySettings.ProxyType;
			this.ProxyAuthorizationType = (ProxyAuthorizationType)proxySettings.ProxyAuthorizationType;
		}

		public string ProxyUrl { get; private set; }
		public string UserName { get; private set; }
		public string UserPassword { get; private set; }
		public ProxyType ProxyType { get; private set; }
		public ProxyAuthorizationType ProxyAuthorizationType { get; private set; }

		/// <summary>
		/// Maps the chosen authorization scheme to the CURLAUTH value that SetProxyAuthentication
		/// sends as PROXY_AUTH.
		/// </summary>
		internal uint GetConvertedProxyAuthorizationType()
		{
			// Any value without a case, including an out-of-range one from the interop cast,
			// converts to CURLAUTH_NONE.
			uint result = tsidclnt.CURLAUTH_NONE;

			switch (ProxyAuthorizationType)
			{
				case ProxyAuthorizationType.Basic:
					result = tsidclnt.CURLAUTH_BASIC;
					break;

				case ProxyAuthorizationType.Digest:
					result = tsidclnt.CURLAUTH_DIGEST;
					break;

				case ProxyAuthorizationType.Digest_IE:
					result = tsidclnt.CURLAUTH_DIGEST_IE;
					break;

				case ProxyAuthorizationType.Negotiate:
					result = tsidclnt.CURLAUTH_NEGOTIATE;
					break;

				case ProxyAuthorizationType.None:
					result = tsidclnt.CURLAUTH_NONE;
					break;

				case ProxyAuthorizationType.Ntlm:
					result = tsidclnt.CURLAUTH_NTLM;
					break;

				case ProxyAuthorizationType.Ntlm_WB:
					result = tsidclnt.CURLAUTH_NTLM_WB;
					break;

				case ProxyAuthorizationType.Only:
					result = tsidclnt.CURLAUTH_ONLY;
					break;
			}

			return result;
		}

		internal tsidclnt.curl_proxytype GetConvertedProxyType()
		{
			// Any value without a case below, including an out-of-range one from the interop cast,
			// converts to this starting value, CURLPROXY_HTTP.
			tsidclnt.curl_proxytype result = tsidclnt.curl_proxytype.CURLPROXY_HTTP;

			switch (ProxyType)
			{
				case ProxyType.Http_1_0:
					result = tsidclnt.curl_proxytype.CURLPROXY_HTTP_1_0;
					break;

				case ProxyType.Https:
					result = tsidclnt.curl_proxytype.CURLPROXY_HTTPS;
					break;

				case ProxyType.Socks4:
					result = tsidclnt.curl_proxytype.CURLPROXY_SOCKS4;
					break;

				case ProxyType.Socks5:
					result = tsidclnt.curl_proxytype.CURLPROXY_SOCKS5;
					break;

				case ProxyType.Soscks4A:
					result = tsidclnt.curl_proxytype.CURLPROXY_SOCKS4A;
					break;

				case ProxyType.Soscks5_Hostname:
					result = tsidclnt.curl_proxytype.CURLPROXY_SOCKS5_HOSTNAME;
					break;
			}

			return result;
		}
	}
}
