/*
 * Controls the contact form screen. On submit it validates the subject, details, name and email
 * fields, sends a ticket request to the server and reacts to the response. A 2xx result reports
 * analytics, shows a success popup and closes the screen. Any other code or a request exception
 * restores the form and shows an error popup. Each field has a FieldHandler created in Awake,
 * registered in Start and released in OnDestroy. The handler listens for end-of-edit, stores a
 * valid flag and colors the field red while invalid. The support context comes from the screen's
 * opening bundle and goes into the analytics event.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using static RENNOTIA.Client.QHS.Analytics;

using Assets.Sources.SG.Client.QHS.Services.Server.Response;

namespace RENNOTIA.Client.QHS
{
	internal class QHSContactUsController : QHSScreenViewController
	{
		public const string ASSET_NAME = "ContactUs";
		/// <summary>
		/// Bundle key for the support context. Its value must be a boxed int, because
		/// OnCreateScreen unboxes it as int before casting to the enum.
		/// </summary>
		public const string PARAMS_CONTEXT = "Context";

		public const string TEXT_SPENDERS = "Contact Us";
		public const string TEXT_NON_SPENDERS = "Help";

		public QHSContactUsView View;

		protected FieldHandler SubjectHandler;
		protected FieldHandler DetailsHandler;
		protected FieldHandler NameHandler;
		protected FieldHandler EMailHandler;

		private QHSSupportContext context;
		#region Unity API

		public void Awake() {
			base.Awake ();

			// Handlers read colors from the view's fields in their constructors, so View must be
			// assigned before Awake runs.
			SubjectHandler = new MandatoryFieldHandler (this, View.Subject);
			DetailsHandler = new MandatoryFieldHandler (this, View.Details);
			NameHandler = new MandatoryFieldHandler (this, View.Name);
			EMailHandler = new EMailFieldHandler (this, View.Email);
		}

		public void Start() {
			// Start re-enables submit; TrySend disables it while a request is in flight.
			View.Submit.interactable = true;

			SubjectHandler.Start ();
			DetailsHandler.Start ();
			NameHandler.Start ();
			EMailHandler.Start ();
		}

		public void OnDestroy() {
			SubjectHandler.OnDestroy ();
			DetailsHandler.OnDestroy ();
			NameHandler.OnDestroy ();
			EMailHandler.OnDestroy ();
		}

		#endregion

		protected override IEnumerator OnCreateScreen (Dictionary<string, object> bundle)
		{
			object param;
			bundle.TryGetValue (PARAMS_CONTEXT, out param);
			if (param != null) {
				
				// Unboxing as int throws InvalidCastException if the bundle holds any other type,
				// such as a long or the enum itself.
				context = (QHSSupportContext)(int)param;

			} else {
				// Without a context, context keeps its default enum value and that value is still
				// sent in the analytics event.
				LogWarning ("ContactUs: ContactUs used without context");
			}

			yield return null;
		}

		public void OnCloseClicked() {
			StartCoroutine (Client.Screens.CloseScreen (this));
		}

		public void OnSubmitClicked() {
			// Invalid forms do nothing beyond the red highlighting that IsFormComplete applies.
			if (IsFormComplete ()) {
				// Disabled so repeated clicks cannot send duplicate tickets. It is re-enabled only
				// on failure, since success closes the screen.
				View.Submit.interactable = false;

				TrySend ();
			} else {

			}
		}

		protected void ShowSuccessPopup(ISGMonoBehaviour host, int ticketId) {
			QHSPopupData format = QHSPopupService.Templates.GenerateContactUsSuccessPopupData (ticketId);

			// Gives the popup's main button an empty event, so pressing it adds no action of its
			// own.
			format.MainButtonData.OnAction = new ButtonUnityEvent ();

			Client.Popups.AddPopup (
				QHSPopupService.PopupPriority.Info,
				format,
				null,
				null,
				false,
				false);
		}

		/// <summary>
		/// Shared failure path for both non-2xx responses and request exceptions. It hides the
		/// spinner, shows the error popup and lets the user resubmit.
		/// </summary>
		protected void OnSendToServerFailed() {
			View.Loading.SetActive (false);
			ShowFailurePopup (Client);
			View.Submit.interactable = true;
		}

		protected void ShowFailurePopup(ISGMonoBehaviour host) {
			QHSPopupData format = QHSPopupService.Templates.GenerateContactUsErrorPopupData ();
			format.MainButtonData.OnAction = new ButtonUnityEvent ();

			Client.Popups.AddPopup (
				QHSPopupService.PopupPriority.Error,
				format,
				null,
				null,
				false,
				false
			);
		}

		protected void ReportToUpSight(int ticketId) {
			Log ("ContactUs: New upsight event created with context:"+context+" ticketid:"+ticketId);
			Client.Analytics.ReportEvent (new QHSZenDeskOpenTicketUpSightEvent (this.context, ticketId));

		}

		protected void TrySend() {
			View.Loading.SetActive (true);
		    
			UnityAction<QHSContactUsResponse> sucess = delegate(QHSContactUsResponse response) {
				// Only 200 to 299 counts as success. For example, 201 succeeds, while 400 or 500
				// goes to the failure path even though the request itself completed.
				if (response.HttpCode >= 200 && response.HttpCode < 300) {
					// The ticket ID is read from the nested response on success; a missing nested
					// ticket would throw here.
					Log ("ContactUs: request sent successfuly. Ticket ID:"+response.ZenDeskResponse.Ticket.Id);

					ReportToUpSight(response.ZenDeskResponse.Ticket.Id);

					ShowSuccessPopup(Client, response.ZenDeskResponse.Ticket.Id);

					StartCoroutine (Client.Screens.CloseScreen (this));
				} else {
					Log ("ContactUs: ZenDesk reported an error. error:"+response.ZenDeskResponse.Error);
					OnSendToServerFailed ();
				}
			};
			UnityAction<Exception> error = delegate(Exception e) {
				Log("ContactUs: Server request failed. e:"+e.Message);
				OnSendToServerFailed();
			};

			SendRequestToServer(sucess, error);
		    
		}


	    
		protected void SendRequestToServer(UnityAction<QHSContactUsResponse> sucess, UnityAction<Exception> failure) {
		    
			// Sends the raw text of all four fields, together with the player ID and client
			// version; nothing is trimmed beforehand.
			Client.ServerService.Send (new QHSContactUsRequest (
				View.Subject.text,
				View.Details.text,
				View.Name.text,
				View.Email.text,
				Client.Account.PlayerId,
				((ISGClient)Client).Version
			), null, sucess, null, failure);
		}


		public void OnFieldChange() {
			
		}

		protected bool IsFormComplete() {

			// Each Validate is called on its own line, before the results are combined, so every
			// field is recolored even after an earlier one fails. Using && directly would skip the
			// later fields.
			bool subjectValid = SubjectHandler.Validate ();
			bool detailsValid = DetailsHandler.Validate ();
			bool nameValid = NameHandler.Validate ();
			bool emailValid = EMailHandler.Validate ();

			return subjectValid && detailsValid && nameValid && emailValid;
		}

		/// <summary>
		/// A field counts as valid only after onEndEdit has fired with acceptable content. mIsValid
		/// starts false, so an untouched field shows red on the first submit.
		/// </summary>
		protected abstract class FieldHandler {
			protected InputField field;
			private QHSContactUsController controller;
			protected abstract bool IsFieldContentValid (string content);


			private bool mIsValid = false;
			private Color textOriginalColor;
			private Color placeHolderOriginalColor;

			public FieldHandler(QHSContactUsController controller, InputField field) {
				this.controller = controller;
				this.field = field;
				// Original colors are saved here so Validate can restore them once the field
				// becomes valid again.
				this.textOriginalColor = field.textComponent.color;
				this.placeHolderOriginalColor = field.placeholder.color;
			}

			public bool IsValid { 
				get { 
					return this.mIsValid;
				} 
				// Every assignment re-runs Validate through OnFieldChanged, so the field's colors
				// follow the new flag at once.
				set { 
					this.mIsValid = value;
					OnFieldChanged ();
				}
			}

			public void Start() {
				field.onEndEdit.AddListener (getAction ());
			}

			public void OnDestroy() {
				// Removes an equivalent delegate: a new UnityAction over the same target and
				// method compares equal to the one added in Start.
				field.onEndEdit.RemoveListener (getAction ());
			}

			protected virtual void OnFieldChanged() {
				Validate ();
			}

			public virtual void onEndEdit(string content) {
				IsValid = IsFieldContentValid (content);

				controller.OnFieldChange ();
			}

			public UnityAction<string> getAction() {
				return new UnityAction<string> (onEndEdit);
			}

			/// <summary>
			/// Sets both the placeholder and the text color to red when invalid, otherwise restores
			/// them. It returns the stored flag and does not re-check the content.
			/// </summary>
			public bool Validate() {
				if (!IsValid) {
					this.field.placeholder.color = Color.red;
					this.field.textComponent.color = Color.red;
				} else {
					this.field.placeholder.color = placeHolderOriginalColor;
					this.field.textComponent.color = textOriginalColor;
				}
				return this.IsValid;
			}
		}

		protected class MandatoryFieldHandler : FieldHandler {

			public MandatoryFieldHandler (QHSContactUsController controller, InputField field) : base(controller, field) {

			}

			protected override bool IsFieldContentValid(string content) {
				// Tests the field's current text and not the passed content, so any non-empty text
				// passes.
				return field.text.Length > 0;
			}
		}

		protected class EMailFieldHandler : MandatoryFieldHandler {
			public EMailFieldHandler (QHSContactUsController controller, InputField field) : base(controller, field) {

			}

			protected override bool IsFieldContentValid(string content) {
				return base.IsFieldContentValid (content) && (content.Contains ("@") &&
					content.Length >= 3 && !content.StartsWith ("@"));
			}
		}
	}
}
