/*
 * Signs a user in through the native tsidclnt client and builds an Account from the data it
 * returns. SignIn runs three steps in fixed order: optional proxy setup, then authentication, then
 * account creation. Each step is written to a FileLog that SignIn opens and closes. Authentication
 * tries the online service when CheckService reports it reachable, and falls back to offline
 * authentication for other results or exceptions. The authentication methods record which path ran
 * in authenticatedOffline, and CreateAccount copies that flag into the Account. Any non-OK native
 * result ends the run as a TsIdException.
 */
using System;
using System.Text;

using SolraDex.ESuite.PbD.TsId.Models;
using SolraDex.ESuite.PbD.TsId.Diagnostic;

namespace SolraDex.ESuite.PbD.TsId
{
	public class Authentication
	{
        private ApplicationCredential applicationCredential = null;
        private ProxySettings proxySettings = null;
        /// <summary>
        /// Set only after all three proxy settings succeed, so a failed proxy setup is retried in
        /// full on the next SignIn. It stays false when there are no proxy settings.
        /// </summary>
        private bool proxyAlreadyInitialized = false;

        /// <summary>
        /// Written by whichever authentication ran last. When online falls back to offline, the
        /// offline call overwrites it with true.
        /// </summary>
        private bool authenticatedOffline = false;

        private bool onStage = false;
        
        /// <summary>
        /// Created only inside SignIn, so it is null until the first SignIn.
        /// IsOnlineAuthenticationAvailable is public and uses null-conditional writes for that
        /// reason.
        /// </summary>
        private ILog log;

        public bool OnStage
        {
            get
            {
                return this.onStage;
            }
            
            set
            {
                this.onStage = value;
                // The flag is sent to the native client as 1 or 0 on every assignment, so it takes
                // effect at once rather than at SignIn.
                tsidclnt.SetConfig(tsidclnt.FLAGS.USE_STAGE, this.onStage ? 1 : 0);
            }
        }

		public Authentication(ApplicationCredential applicationCredential)
		{
			this.applicationCredential = applicationCredential;
		}

        public Authentication(ApplicationCredential applicationCredential, ProxySettings proxySettings)
            : this(applicationCredential)
		{
			this.proxySettings = proxySettings;
		}

        /// <summary>
        /// Each step throws on failure, so reaching CreateAccount means authentication ended with
        /// TSID_OK. A new log is opened on every call and closed on both the success path and the
        /// error path.
        /// </summary>
        public Account SignIn(UserCredential credential)
        {
            log = new FileLog();
            Account account = null;
            try
            {
                log.WriteLine("Begin autenticazione utente " + credential.Name);

                log.WriteLine("Begin InitializeProxy");
                InitializeProxy();
                log.WriteLine("End InitializeProxy");

                log.WriteLine("Begin DoAuthentication");
                DoAuthentication(credential);
                log.WriteLine("End DoAuthentication");

                log.WriteLine("Begin CreateAccount");
                account = CreateAccount(credential);
                log.WriteLine("End CreateAccount");
                log.WriteLine("End autenticazione utente " + credential.Name + " - Utente autenticato");

                log.Close();
            }
            catch (Exception ex)
            {
                log.WriteLine("ERRORE autenticazione utente " + credential.Name + ": " + ex.Message);

                log.Close();
                // A bare throw rethrows the original exception, TsIdException or otherwise, with
                // its stack intact after the error is logged.
                throw;
            }
            return account;
        }		

        private void InitializeProxy()
        {
            // Proxy settings are applied once per instance, and later SignIn calls return here.
            if (proxyAlreadyInitialized)
                return;

            if (proxySettings == null)
                return;

            // Type, URL and credentials are pushed in this order. The first failing SetConfig
            // throws and leaves proxyAlreadyInitialized false.
            SetProxyType();
            SetProxyUrl();
            SetProxyAuthentication();

            proxyAlreadyInitialized = true;
        }

        private void SetProxyType()
        {
            tsidclnt.RESULT result = tsidclnt.SetConfig(tsidclnt.FLAGS.PROXY_TYPE, (int)proxySettings.GetConvertedProxyType());
            
            if(result!=tsidclnt.RESULT.TSID_OK)
                throw new TsIdException(result);
        }

        private void SetProxyUrl()
        {
            tsidclnt.RESULT result = tsidclnt.SetConfig(tsidclnt.FLAGS.PROXY, proxySettings.ProxyUrl);
            
            if (result != tsidclnt.RESULT.TSID_OK)
                throw new TsIdException(result);
        }

        private void SetProxyAuthentication()
        {
            // User name and password are sent as one user:password string. If both are null,
            // string concatenation makes this just the colon.
            tsidclnt.RESULT result = tsidclnt.SetConfig(tsidclnt.FLAGS.PROXY_USERPWD, proxySettings.UserName + ":" + proxySettings.UserPassword);

            if (result != tsidclnt.RESULT.TSID_OK)
                throw new TsIdException(result);

            // The scheme is converted to a CURLAUTH value; unmatched values become CURLAUTH_NONE.
            result = tsidclnt.SetConfig(tsidclnt.FLAGS.PROXY_AUTH, (int)proxySettings.GetConvertedProxyAuthorizationType());

            if (result != tsidclnt.RESULT.TSID_OK)
                throw new TsIdException(result);
        }

        /// <summary>
        /// Chooses online or offline authentication and throws TsIdException unless the chosen path
        /// ends with TSID_OK.
        /// </summary>
        private void DoAuthentication(UserCredential userCredential)
        {
            tsidclnt.RESULT result = tsidclnt.RESULT.TSID_OK;

            if (IsOnlineAuthenticationAvailable())
            {
                try
                {
                    result = DoOnlineAuthentication(userCredential);

                    // OK, login failure, validation failure, expired password and invalid password
                    // are kept as the final online answer. Any other result is retried offline,
                    // and the offline result replaces it. Example: an online TSID_LOGIN_FAILED is
                    // not retried and is thrown at the end, while a code outside those five
                    // triggers OfflineAuth.
                    switch (result)
                    {
                        case tsidclnt.RESULT.TSID_OK:
                            break;
                        case tsidclnt.RESULT.TSID_LOGIN_FAILED:
                            break;
                        case tsidclnt.RESULT.TSID_VALIDATION_FAILED:
                            break;
                        default:
                            // Expired and invalid password are tested inside default, which has
                            // the same effect as listing them as separate cases: no offline retry.
                            if (
                                (result == tsidclnt.RESULT.TSID_PASSWORD_EXPIRED) || (result == tsidclnt.RESULT.TSID_INVALID_PASSWORD)
                            )
                                break;

                            log.WriteLine("DoOnlineAuthentication FAILED - userCredential.Name=" + userCredential.Name + " ERRORE=" + TsIdException.GetMessage(result));
                            result = DoOfflineAuthentication(userCredential);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // An exception thrown during the online attempt is logged and also falls back
                    // to offline authentication.
                    log.WriteLine("DoOnlineAuthentication Exception - userCredential.Name=" + userCredential.Name + " ERRORE=" + ex.Message);
                    result = DoOfflineAuthentication(userCredential);
                }
            }
            else
            {
                // When the service is not reachable, the offline path is the only attempt.
                result = DoOfflineAuthentication(userCredential);
            }

            if (result != tsidclnt.RESULT.TSID_OK)
                throw new TsIdException(result);
        }

        /// <summary>
        /// Metodo che verifica se è disponibile il servizio online
        /// </summary>
        public bool IsOnlineAuthenticationAvailable()
        {
            bool retVal = false;
            log?.WriteLine("Begin CheckService");
            // Availability depends only on CheckService returning TSID_OK; any other code counts
            // as unavailable. Because log may still be null, this method can be called before any
            // SignIn.
            tsidclnt.RESULT result = tsidclnt.CheckService();
            log?.WriteLine("End CheckService - result =" + result);

            if (result == tsidclnt.RESULT.TSID_OK)
            {
                retVal = true;
                log?.WriteLine("OnlineAuthenticationAvailable = True");
            }
            else
            {
                retVal = false;
                log?.WriteLine("OnlineAuthenticationAvailable = False");
            }
            return retVal;
        }
        
        private tsidclnt.RESULT DoOnlineAuthentication(UserCredential userCredential)
        {
            log.WriteLine("Begin OnlineAuth - userCredential.Name=" + userCredential.Name);
            // Online authentication sends the application code together with its AES key and IV.
            // The offline call uses only the code and the user credentials.
            tsidclnt.RESULT result = tsidclnt.OnlineAuth(
                                                applicationCredential.Code, 
                                                applicationCredential.AESKey, 
                                                applicationCredential.AESIV, 
                                                userCredential.Name, 
                                                userCredential.Password
                                                );
            log.WriteLine("End OnlineAuth Result=" + result);
            // Reset here so a successful online attempt is reported as online even if an earlier
            // call on this instance ran offline.
            authenticatedOffline = false;
            return result;
        }

        private tsidclnt.RESULT DoOfflineAuthentication(UserCredential userCredential)
        {
            log.WriteLine("Begin OfflineAuth - userCredential.Name=" + userCredential.Name);
            tsidclnt.RESULT result = tsidclnt.OfflineAuth(
                                                applicationCredential.Code, 
                                                userCredential.Name, 
                                                userCredential.Password
                                                );
            log.WriteLine("End OfflineAuth Result=" + result);
            authenticatedOffline = true;
            
            return result;
        }

        /// <summary>
        /// Reads six user fields one at a time and throws TsIdException on the first non-OK result,
        /// so a partial Account is never built.
        /// </summary>
        private Account CreateAccount(UserCredential userCredential)
        {
            // One 1024-character buffer serves every field, and its capacity is passed as the
            // buffer size. Each value is copied out with ToString before the next call uses the
            // buffer.
            StringBuilder sb = new StringBuilder(1024);

            tsidclnt.RESULT result = (tsidclnt.RESULT)tsidclnt.GetUserData(
                                                                    applicationCredential.Code,
                                                                    userCredential.Name,
                                                                    userCredential.Password,
                                                                    tsidclnt.DATA_USER_CODE,
                                                                    sb,
                                                                    (uint)sb.Capacity
                                                                    );

            if (result != tsidclnt.RESULT.TSID_OK)
                throw new TsIdException(result);

            string userCode = sb.ToString();

            // The user name comes from the credential, not from the native client.
            string userName = userCredential.Name;

            result = (tsidclnt.RESULT)tsidclnt.GetUserData(
                                                    applicationCredential.Code,
                                                    userCredential.Name,
                                                    userCredential.Password,
                                                    tsidclnt.DATA_NAME,
                                                    sb,
                                                    (uint)sb.Capacity
                                                    );

            if (result != tsidclnt.RESULT.TSID_OK)
                throw new TsIdException(result);

            string name = sb.ToString();

            result = (tsidclnt.RESULT)tsidclnt.GetUserData(
                                                applicationCredential.Code,
                                                userCredential.Name,
                                                userCredential.Password,
                                                tsidclnt.DATA_SURNAME,
                                                sb,
                                                (uint)sb.Capacity
                                                );

            if (result != tsidclnt.RESULT.TSID_OK)
                throw new TsIdException(result);

            string surname = sb.ToString();

            result = (tsidclnt.RESULT)tsidclnt.GetUserData(
                                                applicationCredential.Code,
                                                userCredential.Name,
                                                userCredential.Password,
                                                tsidclnt.DATA_TOKEN,
                                                sb,
                                                (uint)sb.Capacity
                                                );

            if (result != tsidclnt.RESULT.TSID_OK)
                throw new TsIdException(result);

            string token = sb.ToString();

            result = (tsidclnt.RESULT)tsidclnt.GetUserData(
                                                applicationCredential.Code,
                                                userCredential.Name,
                                                userCredential.Password,
                                                tsidclnt.DATA_SESSION_TOKEN,
                                                sb,
                                                (uint)sb.Capacity
                                                );

            if (result != tsidclnt.RESULT.TSID_OK)
                throw new TsIdException(result);

            string sessionToken = sb.ToString();

            result = (tsidclnt.RESULT)tsidclnt.GetUserData(
                                                applicationCredential.Code,
                                                userCredential.Name,
                                                userCredential.Password,
                                                tsidclnt.DATA_EMAIL,
                                                sb,
                                                (uint)sb.Capacity
                                                );
            
            if (result != tsidclnt.RESULT.TSID_OK)
                throw new TsIdException(result);

            string email = sb.ToString();

            // The last argument tells the caller whether the session came from offline
            // authentication.
            return new Account
            (
                userCode,
                userName,
                name,
                surname,
                token,
                sessionToken,
                email,
                authenticatedOffline
            );
        }
	}
}
