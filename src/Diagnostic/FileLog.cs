/*
 * Writes timestamped diagnostic lines to a log file in the user's application-data folder, but
 * only when a marker file exists at construction. The writer opens on the first write and stays
 * open until Close or Dispose releases it.
 */
using System;
using System.IO;

namespace SolraDex.ESuite.PbD.TsId.Diagnostic
{
    internal class FileLog : ILog, IDisposable
    {
        private string file;
        private StreamWriter writer = null;
        private bool activated;

        internal FileLog()
        {
            file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ESuiteTsId.log");
            // The path is relative, so it is checked against the working directory, and only once;
            // creating the marker later does not enable this instance.
            activated = File.Exists("ESuiteTsIdLog.on");
        }

        void ILog.WriteLine(string message)
        {
            if (!activated) 
                return;

            // Any failure, including failing to open the file, is swallowed, so logging never
            // throws to callers.
            try
            {
                if (writer == null)
                {
                    writer = File.AppendText(file);
                }

                writer.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff tt") + " - " + message );
                
            }
            catch (Exception)
            {
                //do nothing
            }
        }

        void ILog.Close()
        {
            if (!activated)
                return;

            // When logging is off, no writer was ever opened, so there is nothing to release.
            Dispose();
        }

        #region IDisposable Members

        private bool disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (writer != null)
                    {
                        writer.Close();
                        writer.Dispose();
                    }
                }
                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
