/*
 * Read-only application credential built either from plain strings or by copying the fields of the
 * COM-facing Interop.ApplicationCredential, so later changes to that settable object do not reach
 * this one.
 */
namespace SolraDex.ESuite.PbD.TsId.Models
{
	public class ApplicationCredential
	{
		public ApplicationCredential(string code, string aesKey, string aesIV)
		{
			this.Code = code;
			this.AESKey = aesKey;
			this.AESIV = aesIV;
		}

		internal ApplicationCredential(Interop.ApplicationCredential applicationCredential)
		{
			this.Code = applicationCredential.Code;
			this.AESKey = applicationCredential.AESKey;
			this.AESIV = applicationCredential.AESIV;
		}

		public string Code { get; private set; }
		public string AESKey { get; private set; }
		public string AESIV { get; private set; }
	}
}
