/*
 * Checks the COM-facing Interop wrappers against the same account folders. Setting OnStage before
 * Initialize selects the stage accounts and stays readable afterwards. InitializeWithProxy accepts
 * a SOCKS5 proxy with Basic authorization and still signs in.
 */
using SolraDex.ESuite.PbD.TsId.Interop;
using Xunit;

namespace SolraDex.ESuite.PbD.TsId.Tests
{
	public class InteropTests : ServiceFolderTest
	{
		private readonly Interop.ApplicationCredential comCredential = new Interop.ApplicationCredential { Code = "APP01", AESKey = "KEY", AESIV = "IV" };

		[Fact]
		public void OnStageSetBeforeInitializeTakesEffect()
		{
			IAuthentication authentication = new Interop.Authentication();
			// Set before Initialize, because the account used below exists only in the stage
			// accounts file.
			authentication.OnStage = true;
			authentication.Initialize(comCredential);

			IAccount account = authentication.SignIn(Giulia, "NeriStage1");

			Assert.True(authentication.OnStage);
			Assert.Equal(("S0004", "Neri", false), (account.UserCode, account.Surname, account.AuthenticatedOffline));
		}

		[Fact]
		public void InitializeWithASocks5ProxySignsIn()
		{
			IAuthentication authentication = new Interop.Authentication();
			authentication.InitializeWithProxy(comCredential, new Interop.ProxySettings("localhost:1080", "utente", "segreta", Interop.ProxyType.Socks5, Interop.ProxyAuthorizationType.Basic));

			IAccount account = authentication.SignIn(Mario, "Rossi2024");

			Assert.Equal("U0001", account.UserCode);
		}
	}
}
