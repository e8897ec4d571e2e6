using System;
using System.IO;

using Xunit;

// The tests change the current folder and the stand-in's process-wide settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolraDex.ESuite.PbD.TsId.Tests
{
	/// <summary>
	/// Makes a folder of the test's own the current folder, with its own accounts file: the stand-in's service.
	/// </summary>
	public abstract class ServiceFolderTest : IDisposable
	{
		protected const string Mario = "mario.rossi@example.com";
		protected const string Giulia = "giulia.neri@example.com";
		protected const string Accounts = Mario + ";Rossi2024;U0001;Mario;Rossi;TK-MR-0001\nluca.verdi@example.com;Verdi#3;U0003;Luca;;TK-LV-0003\n";

		protected readonly Models.ApplicationCredential Credential = new Models.ApplicationCredential("APP01", "KEY", "IV");
		protected readonly string Folder = Directory.CreateTempSubdirectory("tsid-").FullName;
		private readonly string previousFolder = Directory.GetCurrentDirectory();

		protected ServiceFolderTest()
		{
			File.WriteAllText(Path.Combine(Folder, "accounts.txt"), Accounts);
			File.WriteAllText(Path.Combine(Folder, "stage-accounts.txt"), Giulia + ";NeriStage1;S0004;Giulia;Neri;TK-STG-0004\n");
			Directory.SetCurrentDirectory(Folder);
		}

		public void Dispose()
		{
			tsidclnt.SetConfig(tsidclnt.FLAGS.USE_STAGE, 0);
			Directory.SetCurrentDirectory(previousFolder);
			Directory.Delete(Folder, true);
		}
	}
}
