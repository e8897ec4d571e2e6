/*
 * Checks that each Models proxy type and authorization value converts to the native client
 * constant of the matching name. Two lookup tables are walked with one assertion per entry. Host,
 * user and password play no part in the conversion, and the other enum is held at one fixed value
 * so each loop exercises a single converter.
 */
using System.Collections.Generic;

using SolraDex.ESuite.PbD.TsId.Models;
using Xunit;

namespace SolraDex.ESuite.PbD.TsId.Tests
{
	public class ProxySettingsTests
	{
		[Fact]
		public void EachTypeConvertsToTheNativeValueOfTheSameName()
		{
			Dictionary<ProxyType, tsidclnt.curl_proxytype> types = new Dictionary<ProxyType, tsidclnt.curl_proxytype>
			{
				{ ProxyType.Http, tsidclnt.curl_proxytype.CURLPROXY_HTTP },
				{ ProxyType.Http_1_0, tsidclnt.curl_proxytype.CURLPROXY_HTTP_1_0 },
				{ ProxyType.Https, tsidclnt.curl_proxytype.CURLPROXY_HTTPS },
				{ ProxyType.Socks4, tsidclnt.curl_proxytype.CURLPROXY_SOCKS4 },
				{ ProxyType.Socks5, tsidclnt.curl_proxytype.CURLPROXY_SOCKS5 },
				{ ProxyType.Soscks4A, tsidclnt.curl_proxytype.CURLPROXY_SOCKS4A },
				{ ProxyType.Soscks5_Hostname, tsidclnt.curl_proxytype.CURLPROXY_SOCKS5_HOSTNAME },
			};
			// Authorization constants are uint values rather than an enum, so the expected values
			// are compared as numbers.
			Dictionary<ProxyAuthorizationType, uint> authorizations = new Dictionary<ProxyAuthorizationType, uint>
			{
				{ ProxyAuthorizationType.None, tsidclnt.CURLAUTH_NONE },
				{ ProxyAuthorizationType.Basic, tsidclnt.CURLAUTH_BASIC },
				{ ProxyAuthorizationType.Digest, tsidclnt.CURLAUTH_DIGEST },
				{ ProxyAuthorizationType.Negotiate, tsidclnt.CURLAUTH_NEGOTIATE },
				{ ProxyAuthorizationType.Ntlm, tsidclnt.CURLAUTH_NTLM },
				{ ProxyAuthorizationType.Digest_IE, tsidclnt.CURLAUTH_DIGEST_IE },
				{ ProxyAuthorizationType.Ntlm_WB, tsidclnt.CURLAUTH_NTLM_WB },
				{ ProxyAuthorizationType.Only, tsidclnt.CURLAUTH_ONLY },
			};

			// Authorization stays None here so that only the type conversion varies, and the
			// second loop holds the type at Http in the same way.
			foreach (KeyValuePair<ProxyType, tsidclnt.curl_proxytype> type in types)
				Assert.Equal(type.Value, new ProxySettings("localhost:1080", "", "", type.Key, ProxyAuthorizationType.None).GetConvertedProxyType());
			foreach (KeyValuePair<ProxyAuthorizationType, uint> authorization in authorizations)
				Assert.Equal(authorization.Value, new ProxySettings("localhost:1080", "", "", ProxyType.Http, authorization.Key).GetConvertedProxyAuthorizationType());
		}
	}
}
