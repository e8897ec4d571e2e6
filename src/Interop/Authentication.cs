/*
 * Exposes sign-in to COM clients by wrapping the managed Authentication class. Initialize or
 * InitializeWithProxy must run before SignIn, because SignIn calls the inner instance they create.
 * The stage flag can be set before or after initialization: it is held in onStage and copied into
 * each new inner instance.
 */
using System;
using System.Runtime.InteropServices;

namespace SolraDex.ESuite.PbD.TsId.Interop
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IAuthentication))]
    [ProgId("SolraDex.ESuite.PbD.TsId.Interop.Authentication")]
    [Guid("830A8126-EF4F-4E8E-9B9D-D322A7D63596")]
    public class Authentication : IAuthentication
	{
        private SolraDex.ESuite.PbD.TsId.Authentication authentication;
        /// <summary>
        /// Holds the stage choice while no inner instance exists, so a value set before Initialize
        /// is kept.
        /// </summary>
        private bool onStage = false;

        #region IAuthentication Members

        void IAuthentication.Initialize(ApplicationCredential applicationCredential)
        {   
            // COM-side credentials are converted to model types. Calling Initialize again replaces
            // the inner instance along with its proxy state.
            authentication = 
                new SolraDex.ESuite.PbD.TsId.Authentication
                    (
                        new Models.ApplicationCredential(applicationCredential)
                    )
                { 
                    OnStage = this.onStage 
                };
        }

        void IAuthentication.InitializeWithProxy(ApplicationCredential applicationCredential, ProxySettings proxySettings)
        {
            authentication = 
                new SolraDex.ESuite.PbD.TsId.Authentication
                    (
                        new Models.ApplicationCredential(applicationCredential),
                        new Models.ProxySettings(proxySettings)
                    )
                {
                    OnStage = this.onStage
                };
        }

        bool IAuthentication.OnStage
        {
            get
            {
                if (authentication != null)
                {
                    return authentication.OnStage;
                }
                else
                {
                    return onStage;
                }
            }
            set
            {
                if (authentication != null)
                {
                    authentication.OnStage = value;
                    // Kept in step with the inner instance so that a later re-initialization
                    // reuses the same value.
                    onStage = value;
                }
                else
                {
                    onStage = value;
                }
            }
        }

        Models.Account IAuthentication.SignIn(string name, string password)
        {
            return authentication.SignIn
            (
                new Models.UserCredential(name, password)
            );
        }

        #endregion
    }
}
