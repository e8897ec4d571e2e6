/*
 * Exercises Models-level Authentication against a per-test folder whose accounts files answer
 * sign-ins. The tests cover online sign-in, a wrong password, offline fallback once the accounts
 * file is deleted, a profile missing its surname, stage accounts, the availability probe, a SOCKS4
 * proxy and the log switch. Each test builds fresh Authentication objects with the shared
 * credential. The offline cases depend on an earlier online sign-in in the same folder.
 */
using System;
using System.IO;

using SolraDex.ESuite.PbD.TsId.Models;
using Xunit;

namespace SolraDex.ESuite.PbD.TsId.Tests
{
	public class AuthenticationTests : ServiceFolderTest
	{
		[Fact]
		public void OnlineSignInReturnsTheAccountOfTheService()
		{
			Account account = new Authentication(Credential).SignIn(new UserCredential(Mario, "Rossi2024"));

			Assert.Equal(("U0001", Mario, "Mario", "Rossi", "TK-MR-0001", Mario), (account.UserCode, account.UserName, account.Name, account.Surname, account.Token, account.Email));
			Assert.NotEmpty(account.SessionToken);
			Assert.False(account.AuthenticatedOffline);
		}

		[Fact]
		public void WrongPasswordThrowsAndDoesNotFallBackOffline()
		{
			// An online sign-in first leaves offline data behind. Changing the password in the
			// accounts file then makes the same password fail online, and the test checks that
			// this failure is not covered by offline sign-in.
			new Authentication(Credential).SignIn(new UserCredential(Mario, "Rossi2024"));
			File.WriteAllText("accounts.txt", Accounts.Replace("Rossi2024", "Nuova2025"));

			TsIdException ex = Assert.Throws<TsIdException>(() => new Authentication(Credential).SignIn(new UserCredential(Mario, "Rossi2024")));

			// The message begins with the numeric error code and is followed by the Italian text.
			Assert.StartsWith("201", ex.Message);
			Assert.Contains("Utilizzare un SolraDex ID e password validi", ex.Message);
		}

		[Fact]
		public void WithTheServiceGoneTheUserSignsInOffline()
		{
			string onlineToken = new Authentication(Credential).SignIn(new UserCredential(Mario, "Rossi2024")).SessionToken;
			// With the accounts file gone, the next sign-in can only succeed from what the first
			// one left, and it must return the same session token.
			File.Delete("accounts.txt");

			Account account = new Authentication(Credential).SignIn(new UserCredential(Mario, "Rossi2024"));

			Assert.True(account.AuthenticatedOffline);
			Assert.Equal(("U0001", onlineToken), (account.UserCode, account.SessionToken));
		}

		[Fact]
		public void ProfileWithoutSurnameThrowsRequiredData()
		{
			// This account's record has an empty surname field, which makes sign-in fail with code
			// 520.
			TsIdException ex = Assert.Throws<TsIdException>(() => new Authentication(Credential).SignIn(new UserCredential("luca.verdi@example.com", "Verdi#3")));

			Assert.StartsWith("520", ex.Message);
			Assert.Contains("Verificare che Il Nome e Cognome", ex.Message);
		}

		[Fact]
		public void OnStageSignsInAUserOfTheStageService()
		{
			Account account = new Authentication(Credential) { OnStage = true }.SignIn(new UserCredential(Giulia, "NeriStage1"));

			Assert.Equal("S0004", account.UserCode);
		}

		[Fact]
		public void IsOnlineAuthenticationAvailableAnswersBeforeAnySignIn()
		{
			Authentication authentication = new Authentication(Credential);
			Assert.True(authentication.IsOnlineAuthenticationAvailable());

			// No sign-in is needed before the probe, and the same instance answers false once the
			// file is deleted.
			File.Delete("accounts.txt");
			Assert.False(authentication.IsOnlineAuthenticationAvailable());
		}

		[Fact]
		public void SignInThroughASocks4ProxyReturnsTheAccount()
		{
			ProxySettings proxy = new ProxySettings("localhost:1080", "utente", "segreta", ProxyType.Socks4, ProxyAuthorizationType.Ntlm);

			Account account = new Authentication(Credential, proxy).SignIn(new UserCredential(Mario, "Rossi2024"));

			Assert.Equal("U0001", account.UserCode);
		}

		[Fact]
		public void WithTheLogSwitchedOnASignInWritesItsBeginAndEndLines()
		{
			string previousConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			// The config variable is pointed at the test folder, which is also the current folder.
			// The log is then read from there, and the finally block restores the variable for
			// later tests.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
			try
			{
				// An empty marker file is enough to switch logging on.
				File.WriteAllText("ESuiteTsIdLog.on", "");
				new Authentication(Credential).SignIn(new UserCredential(Mario, "Rossi2024"));
			}
			finally
			{
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previousConfig);
			}

			string log = File.ReadAllText(Path.Combine(Folder, "ESuiteTsId.log"));
			Assert.Contains("Begin autenticazione utente " + Mario, log);
			Assert.Contains("End autenticazione utente " + Mario + " - Utente autenticato", log);
		}
	}
}
