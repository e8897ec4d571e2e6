/*
 * COM-visible, settable holder for an application code and an AES key and IV as strings;
 * Models.ApplicationCredential copies it into a read-only form.
 */
using System.Runtime.InteropServices;

namespace SolraDex.ESuite.PbD.TsId.Interop
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IApplicationCredential))]
	[ProgId("SolraDex.ESuite.PbD.TsId.Interop.ApplicationCredential")]
	[Guid("9E4C0C9B-6F82-4D87-8944-627C7ECCC30B")]
	public class ApplicationCredential : IApplicationCredential
	{
		public string Code { get; set; }
		public string AESKey { get; set; }
		public string AESIV { get; set; }
	}
}
