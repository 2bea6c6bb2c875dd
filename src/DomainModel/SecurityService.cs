/*
 * Links the local Windows account to a User row and keeps the web-service token that is also
 * persisted in the settings store. The constructor loads the stored token and finds or creates the
 * matching User, stamping LastLogin on it. When a token is missing, a caller can use
 * PromptUserToGetToken to let a subscribed handler gather credentials, then pass them to
 * GetTokenFromSolteBex. That method requests a key and, on success, writes it through
 * StoreSecurityToken, so the field and the stored setting stay in step.
 */
using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.ServiceModel;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.Events;
using HomeBase.Utilities;
using HomeBase.Soltebex.Services;
using Common.Logging;

namespace HomeBase.DomainModel
{
   public class SecurityService
   {
      /// <summary>
      /// Mirrors the stored token setting; null or empty means no token, as HasSecurityToken
      /// reports.
      /// </summary>
      private String _securityToken;
      private User _currentHBUser;
      private readonly Session _session;

      private static readonly ILog log = LogManager.GetLogger(typeof(SecurityService));

      /// <summary>
      /// Subscribers are kept in the private _obtainNewTokenEvent, which PromptUserToGetToken
      /// invokes with a fresh args object.
      /// </summary>
      public event PromptUserForCredentialsEvent ObtainNewToken
      {
         add { _obtainNewTokenEvent += value; }
         remove { _obtainNewTokenEvent -= value; }
      }

      private event PromptUserForCredentialsEvent _obtainNewTokenEvent;


      public SecurityService(Session session)
      {
         _session = session;

         _securityToken = HomeBaseApp.Model.Settings.GetStringSetting(SettingConstants.SETTING_SOLTEBEX_WEBSERVICE_KEY);

         XPCollection<User> users = new XPCollection<User>(_session);
         // Matches LoginName or FullName against the Windows account name; a newly created user gets
         // LoginName set, so a user made here is found by this filter on the next start.
         XPCollection<User> matchedUsers = new XPCollection<User>(users, new GroupOperator(GroupOperatorType.Or,
            new BinaryOperator("LoginName", Environment.UserName),
            new BinaryOperator("FullName", Environment.UserName)));
         
         // When several users match by login or full name, the first in collection order becomes
         // the current user.
         if (matchedUsers.Count > 0)
         {
            _currentHBUser = matchedUsers[0];
         }
         else
         {
            // A new user gets only LoginName, which the filter above matches on later runs.
            _currentHBUser = new User(_session);
            _currentHBUser.LoginName = Environment.UserName;
         }

         // Runs for found and new users alike, so every construction saves a fresh login time and
         // persists a newly created user.
         _currentHBUser.LastLogin = DateTime.Now;
         _currentHBUser.Save();
      }

      public User CurrentUser
      {
         get { return _currentHBUser; }
      }

      public Boolean HasSecurityToken()
      {
         return StringEval.HasValue(_securityToken);
      }

      public String SecurityToken
      {
         get { return _securityToken; }
      }

      /// <summary>
      /// Updates the field and the persisted setting together, so HasSecurityToken sees the change
      /// at once and the next construction reloads it.
      /// </summary>
      public void StoreSecurityToken(String newToken)
      {
         _securityToken = newToken;
         HomeBaseApp.Model.Settings.SetStringSetting(SettingConstants.SETTING_SOLTEBEX_WEBSERVICE_KEY, newToken);
      }

      //returns true if they provided credentials; returns false if cancelled.
      public bool PromptUserToGetToken()
      {
         // With no subscribers this returns true, as though credentials had been given.
         if (_obtainNewTokenEvent != null)
         {
            PromptUserForCredentialsEventArgs e = new PromptUserForCredentialsEventArgs();
            _obtainNewTokenEvent(this, e);

            // The handler reports cancellation through WasCancelled, and the result is its
            // negation.
            return !e.WasCancelled;
         }

         return true;
      }

      public AuthenticationError GetTokenFromSolteBex(String username, String password)
      {
         Soltebex.Services.Security.ApiKeyClient asc = new Soltebex.Services.Security.ApiKeyClient();
         
         Soltebex.Services.Security.GetApiKeyRequest getApiKeyRequest = new Soltebex.Services.Security.GetApiKeyRequest();
         getApiKeyRequest.username = StringUtil.SanitizeXmlString(username);
         getApiKeyRequest.password = StringUtil.SanitizeXmlString(password); 

         Soltebex.Services.Security.GetApiKeyResponse resp;
         try
         {
            resp = asc.GetApiKey(getApiKeyRequest);

            // Only Item0 is treated as success; a success with an empty body keeps the previous
            // token and still returns NoError.
            if (resp.statusCode == Soltebex.Services.Security.StatusCode.Item0)
            {
               if (StringEval.HasValue(resp.responseBody))
               {
                  this.StoreSecurityToken(resp.responseBody);
               }
            }
            else
            {
               // Any other status code leaves the current token unchanged.
               log.Error("Failure during Security Web Service call: Access Denied");
               return AuthenticationError.AccessDenied;
            }
         }
         catch (Exception ex)
         {
            // Failures inside the call, such as transport errors or a failed token save, are
            // logged with the exception and reported as UnknownError.
            log.Error("Failure during Security Web Service call: Unknown Error", ex);
            return AuthenticationError.UnknownError;
         }

         return AuthenticationError.NoError;
      }
   }
}
