/*
 * Proxy kind and proxy authentication choices; the SOCKS values here start at 3, unlike in
 * tsidclnt.curl_proxytype.
 */
namespace SolraDex.ESuite.PbD.TsId.Models
{
	public enum ProxyType
	{
		Http = 0,

		Http_1_0 = 1,

		Https = 2,

		Socks4 = 3,

		Socks5 = 4,

		Soscks4A = 5,

		Soscks5_Hostname = 6,
	}
}

namespace SolraDex.ESuite.PbD.TsId.Models
{
	/// <summary>
	/// Plain sequential numbers, not the CURLAUTH bit flags of tsidclnt.
	/// </summary>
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
