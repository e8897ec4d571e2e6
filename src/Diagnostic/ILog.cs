/*
 * Logging contract that writes message lines and closes the log.
 */
namespace SolraDex.ESuite.PbD.TsId.Diagnostic
{
	internal interface ILog
	{
		void WriteLine(string message);
		void Close();
	}
}
