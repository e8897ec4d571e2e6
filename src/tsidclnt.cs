using System;
using System.Text;
using System.Runtime.InteropServices;
// https://msdn.microsoft.com/en-us/library/56sbeakz(v=vs.80).aspx

namespace SolraDex.ESuite.PbD.TsId
{
	/// <summary>
	/// Entry points into tsidclnt.dll. Strings are marshalled as ANSI, so text outside the current
	/// code page does not survive the call. Status comes back as RESULT, or as int where a count or
	/// code is returned.
	/// </summary>
	public static class tsidclnt
	{
		/// <summary>
		/// Proxy authentication bit flags. Combine them with bitwise OR and pass the result to
		/// SetConfig(FLAGS.PROXY_AUTH, ...) or SetProxyAuth.
		/// </summary>
		public const uint CURLAUTH_NONE = 0;		/* nothing */
		public const uint CURLAUTH_BASIC = (1 << 0); /* Basic (default) */
		public const uint CURLAUTH_DIGEST = (1 << 1); /* Digest */
		public const uint CURLAUTH_NEGOTIATE = (1 << 2); /* Negotiate (SPNEGO) */
		/// <summary>
		/// GSSNEGOTIATE and GSSAPI share the NEGOTIATE bit, so setting either is the same as
		/// setting NEGOTIATE.
		/// </summary>
		public const uint CURLAUTH_GSSNEGOTIATE = CURLAUTH_NEGOTIATE; /* Old name for NEGOTIATE */
		public const uint CURLAUTH_GSSAPI = CURLAUTH_NEGOTIATE; /* Alias for NEGOTIATE */
		public const uint CURLAUTH_NTLM = (1 << 3); /* NTLM */
		public const uint CURLAUTH_DIGEST_IE = (1 << 4); /* Digest with IE flavour */
		public const uint CURLAUTH_NTLM_WB = (1 << 5); /* NTLM delegating to winbind helper */
		/// <summary>
		/// Bit 31 needs the 1u literal. A signed 1 &lt;&lt; 31 is negative and does not fit a uint
		/// constant.
		/// </summary>
		public const uint CURLAUTH_ONLY = (1u << 31); /* used together with a single other type to force no auth or just that single type (overrides all other bits) */
		/// <summary>
		/// This sets every bit except DIGEST_IE, including ONLY and all unused high bits. For
		/// example, ~0x10 is 0xFFFFFFEF.
		/// </summary>
		public const uint CURLAUTH_ANY = ~CURLAUTH_DIGEST_IE; /* all fine types set */
		/// <summary>
		/// This clears BASIC and DIGEST_IE: ~(0x01 | 0x10) is 0xFFFFFFEE.
		/// </summary>
		public const uint CURLAUTH_ANYSAFE = (~(CURLAUTH_BASIC | CURLAUTH_DIGEST_IE)); /* all fine types except Basic */

		/// <summary>
		/// Parameter names for the param argument of GetUserData. The values must match exactly the
		/// keys the native library expects.
		/// </summary>
		public const string DATA_USER_CODE = "UserCode";
		public const string DATA_USERNAME = "Username";
		public const string DATA_EMAIL = "Email";
		public const string DATA_NAME = "Name";
		public const string DATA_SURNAME = "Surname";
		public const string DATA_LANGUAGE = "Language";
		public const string DATA_IS_EMAIL_VERIFIED = "IsEmailVerified";
		public const string DATA_IS_VALID = "IsValid";
		public const string DATA_ENABLED = "Enabled";
		public const string DATA_TOKEN = "Token";
		public const string DATA_SESSION_TOKEN = "SessionToken";
		public const string DATA_CREATION_DATE = "CreationDate";
		public const string DATA_EXPIRED_DATE = "ExpiredDate";
		public const string DATA_LAST_LOGIN = "LastLogin";
		public const string DATA_LAST_UPDATE = "LastUpdate";
		public const string DATA_LAST_CHANGE_PASSWORD = "LastChangePassword";
		public const string DATA_SESSION_TOKEN_EXPIRATION_DATE = "SessionTokenExpirationDate";
		public const string DATA_REFRESH_TOKEN = "RefreshToken";
		public const string DATA_REQUIRED_CONSENTS = "RequiredConsents";

		/// <summary>
		/// Returns an int version number straight from the native library.
		/// </summary>
		[DllImport("tsidclnt.dll", EntryPoint = "tsidGetVersion", CharSet = CharSet.Ansi)]
		public static extern int GetVersion();

		/// <summary>
		/// The int overload serves numeric flags such as PROXY_TYPE, PROXY_AUTH and USE_STAGE. The
		/// string overload below serves PROXY and PROXY_USERPWD.
		/// </summary>
		[DllImport("tsidclnt.dll", EntryPoint = "tsidSetConfig", CharSet = CharSet.Ansi)]
		public static extern RESULT SetConfig(FLAGS flag, int value);

		[DllImport("tsidclnt.dll", EntryPoint = "tsidSetConfigA", CharSet = CharSet.Ansi)]
		public static extern RESULT SetConfig(FLAGS flag, string value);

		[DllImport("tsidclnt.dll", EntryPoint = "tsidSetProxyA", CharSet = CharSet.Ansi)]
		[Obsolete("SetProxy è deprecata, usare SetConfig(FLAGS.PROXY, \"proxy\")")]
		public static extern RESULT SetProxy(string url);

		[DllImport("tsidclnt.dll", EntryPoint = "tsidSetProxyUserPwdA", CharSet = CharSet.Ansi)]
		[Obsolete("SetProxyUserPwd è deprecata, usare SetConfig(FLAGS.PROXY_USERPWD, \"user:pwd\")")]
		public static extern RESULT SetProxyUserPwd(string userPwd);

		[DllImport("tsidclnt.dll", EntryPoint = "tsidSetProxyType", CharSet = CharSet.Ansi)]
		[Obsolete("SetProxyType è deprecata, usare SetConfig(FLAGS.PROXY_TYPE, type)")]
		public static extern RESULT SetProxyType(curl_proxytype type);

		[DllImport("tsidclnt.dll", EntryPoint = "tsidSetProxyAuth", CharSet = CharSet.Ansi)]
		[Obsolete("SetProxyAuth è deprecata, usare SetConfig(FLAGS.PROXY_AUTH, auth)")]
		public static extern RESULT SetProxyAuth(uint auth);

		[DllImport("tsidclnt.dll", EntryPoint = "tsidCheckService", CharSet = CharSet.Ansi)]
		public static extern RESULT CheckService();

		[DllImport("tsidclnt.dll", EntryPoint = "tsidOnlineAuthA", CharSet = CharSet.Ansi)]
		public static extern RESULT OnlineAuth(string appCode, string appAESKey, string appAESIV, string email, string password);

		[DllImport("tsidclnt.dll", EntryPoint = "tsidOfflineAuthA", CharSet = CharSet.Ansi)]
		public static extern RESULT OfflineAuth(string appCode, string email, string password);

		/// <summary>
		/// Writes the requested field into buffer. length should not exceed the StringBuilder's
		/// capacity, or the native side could write past it.
		/// </summary>
		[DllImport("tsidclnt.dll", EntryPoint = "tsidGetUserDataA", CharSet = CharSet.Ansi)]
		public static extern int GetUserData(string appCode, string email, string password, string param, StringBuilder buffer, uint length);

		/// <summary>
		/// Same entry point as above, but with a byte receiving buffer. Because it is passed out by
		/// reference, only a single byte is backed on the managed side, so length must be sized to
		/// match.
		/// </summary>
		[DllImport("tsidclnt.dll", EntryPoint = "tsidGetUserDataA", CharSet = CharSet.Ansi)]
		public static extern int GetUserData(string appCode, string email, string password, string param, out byte buffer, uint length);

		/// <summary>
		/// Writes the consents into folder, with prefix in the file name. The result is an int, not
		/// a RESULT.
		/// </summary>
		[DllImport("tsidclnt.dll", EntryPoint = "tsidGetConsentsFileA", CharSet = CharSet.Ansi)]
		public static extern int GetConsentsFile(string appCode, string folder, string prefix);

		/// <summary>
		/// The two consensus values are passed as plain ints to the native side.
		/// </summary>
		[DllImport("tsidclnt.dll", EntryPoint = "tsidUpdateConsentsA", CharSet = CharSet.Ansi)]
		public static extern int UpdateConsents(string appCode, string appAESKey, string email, string sessionToken, int consensusOne, int consensusTwo);

		/// <summary>
		/// Fills buffer with the message for result. length is the buffer capacity, as with
		/// GetUserData.
		/// </summary>
		[DllImport("tsidclnt.dll", EntryPoint = "tsidGetErrorMessage", CharSet = CharSet.Ansi)]
		public static extern int GetErrorMessage(RESULT result, StringBuilder buffer, uint length);

		/// <summary>
		/// Numbering starts at 1. The values are fixed by the native SetConfig, so they must not be
		/// reordered.
		/// </summary>
		public enum FLAGS
		{
			PROXY = 1,
			PROXY_USERPWD,
			PROXY_TYPE,
			PROXY_AUTH,
			USE_STAGE
		};

		/// <summary>
		/// Native status codes. Numeric values must match tsidclnt.dll exactly. Members without an
		/// initializer take the previous value plus one, so inserting a member shifts everything
		/// after it.
		/// </summary>
		public enum RESULT
		{
			/// <summary>
			/// Zero means success.
			/// </summary>
			TSID_OK,

			TSID_UNSUPPORTED_PROTOCOL,	/* 1 */
			TSID_FAILED_INIT,		/* 2 */
			TSID_URL_MALFORMAT,		/* 3 */
			TSID_NOT_BUILT_IN,		/* 4 - [was obsoleted in August 2007 for
									   7.17.0, reused in April 2011 for 7.21.5] */
			TSID_COULDNT_RESOLVE_PROXY,	/* 5 */
			TSID_COULDNT_RESOLVE_HOST,	/* 6 */
			TSID_COULDNT_CONNECT,		/* 7 */
			TSID_WEIRD_SERVER_REPLY,	/* 8 */
			TSID_REMOTE_ACCESS_DENIED,	/* 9 a service was denied by the server
									   due to lack of access - when login fails
									   this is not returned. */
			TSID_FTP_ACCEPT_FAILED,	/* 10 - [was obsoleted in April 2006 for
									   7.15.4, reused in Dec 2011 for 7.24.0]*/
			TSID_FTP_WEIRD_PASS_REPLY,	/* 11 */
			TSID_FTP_ACCEPT_TIMEOUT,	/* 12 - timeout occurred accepting server
									   [was obsoleted in August 2007 for 7.17.0,
									   reused in Dec 2011 for 7.24.0]*/
			TSID_FTP_WEIRD_PASV_REPLY,	/* 13 */
			TSID_FTP_WEIRD_227_FORMAT,	/* 14 */
			TSID_FTP_CANT_GET_HOST,		/* 15 */
			TSID_HTTP2,			/* 16 - A problem in the http2 framing layer.
									   [was obsoleted in August 2007 for 7.17.0,
									   reused in July 2014 for 7.38.0] */
			TSID_FTP_COULDNT_SET_TYPE,	/* 17 */
			TSID_PARTIAL_FILE,		/* 18 */
			TSID_FTP_COULDNT_RETR_FILE,	/* 19 */
			TSID_OBSOLETE20,		/* 20 - NOT USED */
			TSID_QUOTE_ERROR,		/* 21 - quote command failure */
			TSID_HTTP_RETURNED_ERROR,	/* 22 */
			TSID_WRITE_ERROR,		/* 23 */
			TSID_OBSOLETE24,		/* 24 - NOT USED */
			TSID_UPLOAD_FAILED,		/* 25 - failed upload "command" */
			TSID_READ_ERROR,		/* 26 - could not open/read from file */
			TSID_OUT_OF_MEMORY,		/* 27 */
			TSID_OPERATION_TIMEDOUT,	/* 28 - the timeout time was reached */
			TSID_OBSOLETE29,		/* 29 - NOT USED */
			TSID_FTP_PORT_FAILED,		/* 30 - FTP PORT operation failed */
			TSID_FTP_COULDNT_USE_REST,	/* 31 - the REST command failed */
			TSID_OBSOLETE32,		/* 32 - NOT USED */
			TSID_RANGE_ERROR,		/* 33 - RANGE "command" did not work */
			TSID_HTTP_POST_ERROR,		/* 34 */
			TSID_SSL_CONNECT_ERROR,	/* 35 - wrong when connecting with SSL */
			TSID_BAD_DOWNLOAD_RESUME,	/* 36 - couldn't resume download */
			TSID_FILE_COULDNT_READ_FILE,	/* 37 */
			TSID_LDAP_CANNOT_BIND,		/* 38 */
			TSID_LDAP_SEARCH_FAILED,	/* 39 */
			TSID_OBSOLETE40,		/* 40 - NOT USED */
			TSID_FUNCTION_NOT_FOUND,	/* 41 */
			TSID_ABORTED_BY_CALLBACK,	/* 42 */
			TSID_BAD_FUNCTION_ARGUMENT,	/* 43 */
			TSID_OBSOLETE44,		/* 44 - NOT USED */
			TSID_INTERFACE_FAILED,		/* 45 - CURLOPT_INTERFACE failed */
			TSID_OBSOLETE46,		/* 46 - NOT USED */
			TSID_TOO_MANY_REDIRECTS,	/* 47 - catch endless re-direct loops */
			TSID_UNKNOWN_OPTION,		/* 48 - User specified an unknown option */
			TSID_TELNET_OPTION_SYNTAX,	/* 49 - Malformed telnet option */
			TSID_OBSOLETE50,		/* 50 - NOT USED */
			TSID_PEER_FAILED_VERIFICATION, /* 51 - peer's certificate or fingerprint
										n  wasn't verified fine */
			TSID_GOT_NOTHING,		/* 52 - when this is a specific error */
			TSID_SSL_ENGINE_NOTFOUND,	/* 53 - SSL crypto engine not found */
			TSID_SSL_ENGINE_SETFAILED,	/* 54 - can not set SSL crypto engine as
									   default */
			TSID_SEND_ERROR,		/* 55 - failed sending network data */
			TSID_RECV_ERROR,		/* 56 - failure in receiving network data */
			TSID_OBSOLETE57,		/* 57 - NOT IN USE */
			TSID_SSL_CERTPROBLEM,		/* 58 - problem with the local certificate */
			TSID_SSL_CIPHER,		/* 59 - couldn't use specified cipher */
			TSID_SSL_CACERT,		/* 60 - problem with the CA cert (path?) */
			TSID_BAD_CONTENT_ENCODING,	/* 61 - Unrecognized/bad encoding */
			TSID_LDAP_INVALID_URL,		/* 62 - Invalid LDAP URL */
			TSID_FILESIZE_EXCEEDED,	/* 63 - Maximum file size exceeded */
			TSID_USE_SSL_FAILED,		/* 64 - Requested FTP SSL level failed */
			TSID_SEND_FAIL_REWIND,		/* 65 - Sending the data requires a rewind
									   that failed */
			TSID_SSL_ENGINE_INITFAILED,	/* 66 - failed to initialise ENGINE */
			TSID_LOGIN_DENIED,		/* 67 - user, password or similar was not
									   accepted and we failed to login */
			TSID_TFTP_NOTFOUND,		/* 68 - file not found on server */
			TSID_TFTP_PERM,		/* 69 - permission problem on server */
			TSID_REMOTE_DISK_FULL,		/* 70 - out of disk space on server */
			TSID_TFTP_ILLEGAL,		/* 71 - Illegal TFTP operation */
			TSID_TFTP_UNKNOWNID,		/* 72 - Unknown transfer ID */
			TSID_REMOTE_FILE_EXISTS,	/* 73 - File already exists */
			TSID_TFTP_NOSUCHUSER,	/* 74 - No such user */
			TSID_CONV_FAILED,		/* 75 - conversion failed */
			TSID_CONV_REQD,		/* 76 - caller must register conversion
									   callbacks using curl_easy_setopt options
									   CURLOPT_CONV_FROM_NETWORK_FUNCTION,
									   CURLOPT_CONV_TO_NETWORK_FUNCTION, and
									   CURLOPT_CONV_FROM_UTF8_FUNCTION */
			TSID_SSL_CACERT_BADFILE,	/* 77 - could not load CACERT file, missing
									   or wrong format */
			TSID_REMOTE_FILE_NOT_FOUND,	/* 78 - remote file not found */
			TSID_SSH,			/* 79 - error from the SSH layer, somewhat
									   generic so the error message will be of
									   interest when this has happened */

			TSID_SSL_SHUTDOWN_FAILED,	/* 80 - Failed to shut down the SSL
									   connection */
			TSID_AGAIN,			/* 81 - socket is not ready for send/recv,
									   wait till it's ready and try again (Added
									   in 7.18.2) */
			TSID_SSL_CRL_BADFILE,		/* 82 - could not load CRL file, missing or
									   wrong format (Added in 7.19.0) */
			TSID_SSL_ISSUER_ERROR,		/* 83 - Issuer check failed.  (Added in
									   7.19.0) */
			TSID_FTP_PRET_FAILED,		/* 84 - a PRET command failed */
			TSID_RTSP_CSEQ_ERROR,		/* 85 - mismatch of RTSP CSeq numbers */
			TSID_RTSP_SESSION_ERROR,	/* 86 - mismatch of RTSP Session Ids */
			TSID_FTP_BAD_FILE_LIST,	/* 87 - unable to parse FTP file list */
			TSID_CHUNK_FAILED,		/* 88 - chunk callback reported error */
			TSID_NO_CONNECTION_AVAILABLE, /* 89 - No connection available, the
									   session will be queued */
			TSID_SSL_PINNEDPUBKEYNOTMATCH, /* 90 - specified pinned public key did not
									   match */
			TSID_SSL_INVALIDCERTSTATUS, /* 91 - invalid certificate status */

			TSID_HTTP2_STREAM,		/* 92 - stream error in HTTP/2 framing layer
									*/

			_TSID_STDC_OFFSET = 100,
			/// <summary>
			/// The errno-style block starts at 101. The explicit anchors below restore numbering
			/// where the sequence has gaps.
			/// </summary>
			TSID_EPERM = _TSID_STDC_OFFSET + 1,
			TSID_ENOENT,
			TSID_ESRCH,
			TSID_EINTR,
			TSID_EIO,
			TSID_ENXIO,
			TSID_E2BIG,
			TSID_ENOEXEC,
			TSID_EBADF,
			TSID_ECHILD,

			TSID_EAGAIN,
			TSID_ENOMEM,
			TSID_EACCES,
			TSID_EFAULT,
			/// <summary>
			/// Anchored at 116. Inserting between EFAULT (114) and here would not move this value.
			/// </summary>
			TSID_EBUSY = _TSID_STDC_OFFSET + 1 + 15,
			TSID_EEXIST,
			TSID_EXDEV,
			TSID_ENODEV,

			TSID_ENOTDIR,
			TSID_EISDIR,
			TSID_EINVAL,
			TSID_ENFILE,

			TSID_EMFILE,
			TSID_ENOTTY,
			/// <summary>
			/// Anchored at 127, which leaves 125 and 126 between EMFILE and EFBIG unused.
			/// </summary>
			TSID_EFBIG = _TSID_STDC_OFFSET + 1 + 26,
			TSID_ENOSPC,
			TSID_ESPIPE,
			TSID_EROFS,

			TSID_EMLINK,
			TSID_EPIPE,
			TSID_EDOM,
			TSID_ERANGE,

			/// <summary>
			/// Anchored at 136. EDEADLOCK shares the value, so a switch on RESULT cannot list both.
			/// </summary>
			TSID_EDEADLK = _TSID_STDC_OFFSET + 1 + 35,
			TSID_EDEADLOCK = TSID_EDEADLK,

			/// <summary>
			/// Anchored at 138. ENOTEMPTY and EILSEQ follow as 141 and 142.
			/// </summary>
			TSID_ENAMETOOLONG = _TSID_STDC_OFFSET + 1 + 37,
			TSID_ENOLCK,
			TSID_ENOSYS,
			TSID_ENOTEMPTY,	/* 41 */
			TSID_EILSEQ,	/* 42 */
			/// <summary>
			/// Fixed at 180, independent of the run above.
			/// </summary>
			TSID_STRUNCATE = _TSID_STDC_OFFSET + 80,

			/// <summary>
			/// The only negative code.
			/// </summary>
			TSID_EXCEPTION = -1,
			/// <summary>
			/// Codes from 200 up are sparse and explicitly numbered. Unlisted values may still
			/// arrive, so handle RESULT values outside the named set.
			/// </summary>
			TSID_ACCESS_DENIED = 200,
			TSID_LOGIN_FAILED,
			TSID_USER_NOT_ENABLED,
			TSID_PASSWORD_EXPIRED,
			TSID_RESET_PASSWORD = 208,
			TSID_MAXIMUM_LOGIN_ATTEMPTS,
			TSID_INVALID_TOKEN = 217,
			TSID_NOT_AUTHORIZED = 221,
			TSID_APP_NOT_EXISTS = 321,
			TSID_VALIDATION_FAILED = 500,
			TSID_INVALID_PASSWORD = 502,
			TSID_INVALID_LOGIN = 506,
			TSID_REQUIRED_DATA = 520,
			TSID_INVALID_EMAIL = 901,
			TSID_REQUEST_EXPIRED = 905,
			TSID_EMPTY_APPCODE = 915,
			TSID_EMPTY_REQUESTDATE = 916,
			TSID_EMPTY_MAC = 917,
			TSID_ERR_TIMED_OUT = 1000,
		};

		/// <summary>
		/// Numbering matches the native proxy type values, which skip 3. Models.ProxyType uses a
		/// dense 0..6 numbering, so convert between the two by name, not by cast.
		/// </summary>
		public enum curl_proxytype
		{
			CURLPROXY_HTTP = 0,		/* added in 7.10, new in 7.19.4 default is to use
									CONNECT HTTP/1.1 */
			CURLPROXY_HTTP_1_0 = 1,	/* added in 7.19.4, force to use CONNECT
									HTTP/1.0  */
			CURLPROXY_HTTPS = 2,	/* HTTPS but stick to HTTP/1 added in 7.52.0 */
			CURLPROXY_SOCKS4 = 4,	/* support added in 7.15.2, enum existed already
									in 7.10 */
			CURLPROXY_SOCKS5 = 5,	/* added in 7.10 */
			CURLPROXY_SOCKS4A = 6,	/* added in 7.18.0 */
			CURLPROXY_SOCKS5_HOSTNAME = 7	/* Use the SOCKS5 protocol but pass along the
									   host name rather than the IP address. added
									   in 7.18.0 */
		};
	}
}
