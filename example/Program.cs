/*
 * Parses the command line, builds an application credential, initializes the COM-facing
 * authentication object, signs one user in and prints the account's fields. It exits with 2 on
 * wrong usage, 1 when sign-in throws TsIdException and 0 on success.
 */
using System;

using SolraDex.ESuite.PbD.TsId.Interop;

namespace SolraDex.ESuite.PbD.TsId.Example
{
	/// <summary>
	/// Signs a user in as a COM client does, through the Interop wrappers.
	/// Uso: APPCODE AESKEY AESIV email password [--stage]
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			bool stage = Array.IndexOf(args, "--stage") >= 0;
			// Removing the flag first lets it appear in any position. The five remaining arguments
			// then map, in order, to the code, key, IV, email and password.
			args = Array.FindAll(args, arg => arg != "--stage");
			if (args.Length != 5)
			{
				Console.Error.WriteLine("Uso: APPCODE AESKEY AESIV email password [--stage]");
				return 2;
			}

			ApplicationCredential applicationCredential = new ApplicationCredential { Code = args[0], AESKey = args[1], AESIV = args[2] };
			IAuthentication authentication = new Interop.Authentication();
			try
			{
				// OnStage is set before Initialize, which is the order the interop tests show
				// taking effect.
				if (stage)
					authentication.OnStage = true;
				authentication.Initialize(applicationCredential);

				IAccount account = authentication.SignIn(args[3], args[4]);
				Console.WriteLine("UserCode: " + account.UserCode);
				Console.WriteLine("UserName: " + account.UserName);
				Console.WriteLine("Name: " + account.Name);
				Console.WriteLine("Surname: " + account.Surname);
				Console.WriteLine("Email: " + account.Email);
				Console.WriteLine("Token: " + account.Token);
				Console.WriteLine("SessionToken: " + account.SessionToken);
				Console.WriteLine("AuthenticatedOffline: " + account.AuthenticatedOffline);
				return 0;
			}
			catch (TsIdException ex)
			{
				// Only TsIdException is caught, and its message already starts with the numeric
				// error code, so it is printed unchanged.
				Console.WriteLine(ex.Message);
				return 1;
			}
		}
	}
}
