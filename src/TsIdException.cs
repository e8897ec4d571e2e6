/*
 * Exception whose message is built from a native tsidclnt result: the numeric code, the client
 * library's error text, and for some codes an added hint.
 */
using System;
using System.Text;

namespace SolraDex.ESuite.PbD.TsId
{
	public class TsIdException : Exception
	{
		internal TsIdException(tsidclnt.RESULT result) : base(GetMessage(result))
		{
		}

		internal static string GetMessage(tsidclnt.RESULT result)
		{
			StringBuilder sb = new StringBuilder(1024);
			// The builder's capacity of 1024 is passed as the buffer size for the native error
			// text.
			tsidclnt.GetErrorMessage(result, sb, (uint)sb.Capacity);
			string message = ((int)result).ToString() + " - " + sb.ToString();

		    // Login and validation failures share one hint, missing profile data gets another, and
		    // any other code gets none.
		    switch (result)
		    {
                case tsidclnt.RESULT.TSID_LOGIN_FAILED:
                case tsidclnt.RESULT.TSID_VALIDATION_FAILED:
                    message += " - Utilizzare un SolraDex ID e password validi";
                    break;
                case tsidclnt.RESULT.TSID_REQUIRED_DATA:
                    message += " - Verificare che Il Nome e Cognome o altri dati del profilo SolraDexID siano valorizzati";
		            break;
		    }

		    return message;
		}
	}
}
