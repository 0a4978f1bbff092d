/*
 * Builds ready-made QHSPopupData objects for the service's common dialogs: notification prompts,
 * quit confirmation, purchase, login, update, spin and store failures, exception reports and
 * contact-us results. Each static builder creates a data object, or fills one it is given, with
 * fixed title, message and button texts. Every builder leaves Theme.AssetName set to
 * "SystemPopup", which names the asset shown. Exceptions enter through GenerateExceptionPopup,
 * which dispatches on the runtime type to the server or asset-bundle builders, and those fall back
 * to GenerateGeneralErrorPopupData. The results suit AddPopup(priority, popupData, ...), which
 * reads the theme name and stores the data in the bundle under "PopupData".
 */
using RENNOTIA.Foundation;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
	public partial class QHSPopupService
	{
		#region popup Data Generators

		public static class Templates
		{
            public static QHSPopupData GenerateAllowNotificationsPopupData()
			{
	            // The nested Theme initializer writes into the Theme object that already exists
	            // after construction, so Theme must be non-null here. Its GenericPopup value is
	            // overwritten below, which leaves SystemPopup as the final asset.
	            var data = new QHSPopupData()
	            {
	                Title = "Allow Notifications",
	                Message = "Don't miss your next FREE bonuses! \nClick YES now to get a reminder",
	                MainButtonData = new QHSButtonData<QHSPopupData>() { Text = "Later" },
	                Theme = {AssetName = "GenericPopup"},
	                OptionalButtonData = new QHSButtonData<QHSPopupData>() { Text = "Yes" },
	                OnCloseAction = new PopupCloseEvent()
	            };
	            data.Theme.AssetName = "SystemPopup";
	            return data;
			}

            /// <summary>
            /// Confirmation before turning notifications off. Here the main button is Yes and the
            /// optional one No, the reverse of the allow prompt. The theme again ends as
            /// SystemPopup after the reassignment below.
            /// </summary>
            public static QHSPopupData GenerateNotificationsOffPopupData()
			{
	            var data = new QHSPopupData
	            {
	                Title = "Are you Sure?",
	                Message = "Turning notifications off will prevent you from getting bonus reminders.",
	                MainButtonData = new QHSButtonData<QHSPopupData>() { Text = "Yes" },
	                Theme =
	                {
	                    AssetName = "GenericPopup"
	                },
	                OptionalButtonData = new QHSButtonData<QHSPopupData>() { Text = "No" },
	                OnCloseAction = new PopupCloseEvent()
	            };
	            data.Theme.AssetName = "SystemPopup";
	            return data;
			}

            public static QHSPopupData GenerateLeaveApplicationPopupData()
            {
                // OnAction is created in the initializer so that the AddListener call below has an
                // event to attach to. The popup has no title.
                var data = new QHSPopupData()
                {
                    Message = "Thank you for playing with us!\nWould you like to leave now?",
                    MainButtonData =
                        new QHSButtonData<QHSPopupData>()
                        {
                            Text = "Yes",
                            OnAction = new ButtonUnityEvent()
                        }
                };

                // The listener ignores its popup data argument and quits the player application.
                // The No button gets no OnAction here.
                data.MainButtonData.OnAction.AddListener((d) => { Application.Quit(); });
                data.OptionalButtonData = new QHSButtonData<QHSPopupData>() { Text = "No" };
                data.OnCloseAction = new PopupCloseEvent();
                data.Theme.AssetName = "SystemPopup";
                return data;
            }

            /// <summary>
            /// Picks the optional button from what the account allows. Contact Us wins when both
            /// checks pass, and Help is used only when contact is refused but the support page is
            /// allowed. With neither, OptionalButtonData stays null and the popup has only its Ok
            /// button.
            /// </summary>
            public static QHSPopupData GeneratePurchaseFailurePopupData(IQHSClient client)
            {
                QHSButtonData<QHSPopupData> optionalButton = null;
                if (client.Account.CanContactUs())
                {
                    optionalButton = new QHSButtonData<QHSPopupData>();
                    optionalButton.Text = "Contact Us";
                }
                else if (client.Account.CanAccessSupportPage())
                {
                    optionalButton = new QHSButtonData<QHSPopupData>();
                    optionalButton.Text = "Help";
                }

                if (optionalButton != null)
                {
                    optionalButton.OnAction = new ButtonUnityEvent();
                    // The listener captures client, so both button variants go through
                    // AppUtils.ContactUsOrSupport with the purchase-failure support context.
                    optionalButton.OnAction.AddListener((d) => {
                        AppUtils.ContactUsOrSupport(client, QHSSupportContext.SUPPORT_CONTEXT_PURCHASE_FAILURE );
                    });
                }

                var data = new QHSPopupData()
                {
                    Message = "Uh oh! This transaction failed.\nPlease try again.",
                    MainButtonData = new QHSButtonData<QHSPopupData>() { Text = "Ok" },
                    OptionalButtonData = optionalButton,

                };
                data.Theme.AssetName = "SystemPopup";
                return data;
            }

            /// <summary>
            /// Fills popupData in place when one is given, and otherwise a new one. It overwrites
            /// only the title, message, main button and theme, and the title becomes an empty
            /// string. Any other field the caller set is kept, such as IsCancelable = false from
            /// GenerateServerExceptionPopup.
            /// </summary>
            public static QHSPopupData GenerateGeneralErrorPopupData(QHSPopupData popupData = null)
			{
			    if (popupData == null )
			    {
			        popupData = new QHSPopupData();
			    }

	            popupData.Title = string.Empty;
                popupData.Message = "OOPS!\nWe're sorry, something went wrong.";
	            popupData.MainButtonData = new QHSButtonData<QHSPopupData>() { Text = "OK" };
                popupData.Theme.AssetName = "SystemPopup";
	            return popupData;
			}

            public static QHSPopupData GenerateFacebookLoginFailurePopupData(Exception ex)
			{
	            var data =  new QHSPopupData()
	            {
	                Title = "Facebook Login Failed",
                    Message = "Facebook login failed, please check your internet connection and facebook credentials."
	            };
		        // The exception text is appended only in debug builds, so release builds show just
		        // the fixed message, and ex is read only there.
		        if (Debug.isDebugBuild)
		        {
		            data.Message += "\n\nException: " + ex.Message;
		        }
                data.MainButtonData = new QHSButtonData<QHSPopupData>() { Text = "OK" };
                data.Theme.AssetName = "SystemPopup";
	            return data;
			}

            public static QHSPopupData GenerateMustUpdatePopupData()
			{
	            // IsCancelable is false and there is a single Update button with no action
	            // attached here; all later behaviour is left to whoever shows the popup.
	            var data = new QHSPopupData
	            {
	                Message = "Update to our latest version to enjoy a better experience",
	                MainButtonData = new QHSButtonData<QHSPopupData>() { Text = "Update" },
	                IsCancelable = false
	            };
                data.Theme.AssetName = "SystemPopup";
	            return data;
			}

            public static QHSPopupData GenerateSubmitSpinFailedPopup()
            {
                // Built in steps: the initializer's GenericPopup theme is replaced and the
                // optional button is nulled below. The result is a SystemPopup with one Ok button
                // and no optional button.
                var data = new QHSPopupData
                {
                    MainButtonData = new QHSButtonData<QHSPopupData>(),
                    Theme =
                    {
                        AssetName = "GenericPopup"
                    }
                };

                data.Title = "Spin Failed";
                data.Message = "Bet amount has been refunded";
                data.MainButtonData.Text = "Ok";
                data.OptionalButtonData = null;
                data.Theme.AssetName = "SystemPopup";
                return data;
            }

            public static QHSPopupData GenerateStoreClosePopup()
			{
                // Sets SystemPopup directly in the initializer, so nothing else follows.
                var data = new QHSPopupData
                {
                    Title = "Stores Closed",
                    Message = "Stores are currently closed.  Please try back later.",
                    MainButtonData = new QHSButtonData<QHSPopupData>() { Text = "Ok" },
                    Theme =
                    {
                        AssetName = "SystemPopup"
                    }
                };
	            return data;
			}

            public static QHSPopupData GenerateExceptionPopup( Exception ex )
			{
				// Dispatches on the runtime type: server exceptions first, then asset-bundle
				// download exceptions, then the general error for anything else. A null ex fails
				// both is tests and also yields the general error popup.
				if( ex is SGServerException ) {
					return GenerateServerExceptionPopup( ex as SGServerException );
				}

				if( ex is SGAssetBundleDownloadException ) {
					return GenerateAssetBundleDownloadExceptionPopup( ex as SGAssetBundleDownloadException );
				}

	            return GenerateGeneralErrorPopupData();
			}

            /// <summary>
            /// Unlike the general error, this shows ex.Message word for word in every build, under
            /// the title Unhandled Exception. It reuses popupData when one is supplied.
            /// </summary>
            public static QHSPopupData GenerateGenericExceptionPopup(Exception ex, QHSPopupData popupData = null )
			{
                if (popupData == null)
                {
                    popupData = new QHSPopupData();
                }

                popupData.Title = "Unhandled Exception";
                popupData.Message = ex.Message;
                popupData.MainButtonData = new QHSButtonData<QHSPopupData>() { Text = "Ok" };
                popupData.Theme.AssetName = "SystemPopup";
                return popupData;
			}

            public static QHSPopupData GenerateServerExceptionPopup(SGServerException ex)
            {
                // IsCancelable is set before any branch, and GenerateGeneralErrorPopupData keeps
                // it, so every popup this method returns is non-cancelable.
                var data = new QHSPopupData( ) { IsCancelable = false };
                data.Theme.AssetName = "SystemPopup";
                // Tests run in order and the first match wins. A timeout gets its own texts plus
                // the debug detail. SGServerErrorException gets the general texts plus the detail.
                // Any other server exception returns the bare general error at once, skipping both
                // the detail and the button check below.
                if ( ex is SGServerTimeoutException )
                {
                    data.Title = "Server Timeout";
                    data.Message = "Please check your network connection and try again.";
                }
                else if ( ex is SGServerErrorException )
                {
                    // Fills in the general texts and its OK button on data itself. The flow then
                    // continues, adding the debug detail.
                    GenerateGeneralErrorPopupData(data);
                }
                else
                {
                    return GenerateGeneralErrorPopupData(data);
                }

                if (Debug.isDebugBuild)
                {
                    data.Message += "\n\n" + ex.Message;
                }

                // The general-error path has already set an OK button, so this adds Ok only where
                // the timeout path left none.
                if (data.MainButtonData == null)
                {
                    data.MainButtonData = new QHSButtonData<QHSPopupData>() { Text = "Ok" };
                }
                return data;
            }

            public static QHSPopupData GenerateAssetBundleDownloadExceptionPopup(SGAssetBundleDownloadException ex)
			{
                // Mirrors the server variant but only tells timeouts apart. Every other download
                // failure returns the general error at once, and IsCancelable is not touched.
                var data = new QHSPopupData();
	            data.Theme.AssetName = "SystemPopup";
	            if ( ex is SGAssetBundleDownloadTimeoutException )
	            {
	                data.Title = "Server Timeout";
	                data.Message = "Please check your network connection and try again.";
	            }
	            else
	            {
	                return GenerateGeneralErrorPopupData(data);
	            }

	            if (Debug.isDebugBuild)
	            {
	                data.Message += "\n\n" + ex.Message;
	            }

	            // Set without a null check, because only the timeout path reaches this line.
	            data.MainButtonData = new QHSButtonData<QHSPopupData>() { Text = "Ok" };
	            return data;
			}

            /// <summary>
            /// ticketId is appended as decimal text after the fixed message. popupData is reused or
            /// created as in the other in-place builders, and the title is emptied.
            /// </summary>
            public static QHSPopupData GenerateContactUsSuccessPopupData(int ticketId, QHSPopupData popupData = null)
			{
	            if (popupData == null)
	            {
	                popupData = new QHSPopupData();
	            }

	            popupData.Title = string.Empty;
                popupData.Message = "Your request has been sent !\nHere is your ticket number: " + ticketId;
	            popupData.MainButtonData = new QHSButtonData<QHSPopupData>() { Text = "OK" };
                popupData.Theme.AssetName = "SystemPopup";
	            return popupData;
			}

            /// <summary>
            /// Same in-place pattern, with a fixed failure message and an OK button.
            /// </summary>
            public static QHSPopupData GenerateContactUsErrorPopupData(QHSPopupData popupData = null)
            {
                if (popupData == null)
                {
                    popupData = new QHSPopupData();
                }

                popupData.Title = string.Empty;
                popupData.Message = "An error occoured while submitting your request,\nplease try again later.";
                popupData.MainButtonData = new QHSButtonData<QHSPopupData>() { Text = "OK" };
                popupData.Theme.AssetName = "SystemPopup";
                return popupData;
            }
		}
        #endregion
    }

}
