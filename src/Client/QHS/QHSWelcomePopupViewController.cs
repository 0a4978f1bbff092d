/*
 * Shows the welcome popup where the user picks Facebook or guest login. SelectLoginMethod attaches
 * the popup to the client canvas, shows the Facebook registration bonus divided by 100, and
 * enables both buttons. It then checks every frame until HandleOnLoginButtonPressed records a
 * choice, and passes that choice to onSelected.
 */
namespace RENNOTIA.Client.QHS {

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RENNOTIA.Client;


public class QHSWelcomePopupViewController : QHSScreenViewController {

    public const string AssetName = "WelcomePopup";

    protected enum State {
        Hidden,
        Idle
    }

    [SerializeField]
    Button facebookButton;

    [SerializeField]
    Button guestButton;

    [SerializeField]
    Text errorText;

    [SerializeField]
    Text bonusAmountText;

    LoginMethod? loginMethodChosen;

    /// <summary>
    /// Write-only property that enables or disables both login buttons together.
    /// </summary>
    protected bool AcceptUserInput {
        set {
            facebookButton.interactable = value;
            guestButton.interactable = value;
        }
    }

    /// <summary>
    /// Returns the selected <see cref="LoginMethod"/> option via its arg 'onSelected'.
    /// </summary>
    /// <returns>The login method.</returns>
    /// <param name="showErrorMessage">Obsolete: If set to <c>true</c> show error message.</param>
    /// <param name="onSelected">Selected.</param>
    public IEnumerator SelectLoginMethod(UnityAction<LoginMethod> onSelected, bool showErrorMessage = false) {
        errorText.enabled = showErrorMessage;
        bonusAmountText.text = "Get " + Client.Account.RegistrationIncentiveFeature.GetBonus(LoginMethod.Facebook) / 100;

        transform.SetParent(Client.Canvas.transform, false);
        AcceptUserInput = true;

		// Cleared so that a choice from an earlier run is not returned at once.
		loginMethodChosen = null;
        UnityAction<LoginMethod> handleOnSelected = delegate(LoginMethod selected) {
            loginMethodChosen = selected;
            AcceptUserInput = false;
        };
        // Checks once per frame; the loop ends only when a button handler sets a value.
        while (!loginMethodChosen.HasValue) {
            yield return null;
        }
        onSelected(loginMethodChosen.Value);
        yield break;
    }

    /// <summary>
    /// Records the choice that the waiting SelectLoginMethod loop picks up; true selects Facebook
    /// and false selects guest.
    /// </summary>
    public void HandleOnLoginButtonPressed(bool methodIsFB) {
		if (methodIsFB)
		{
        	loginMethodChosen = LoginMethod.Facebook;
		}
		else 
		{
        	loginMethodChosen = LoginMethod.Guest;
		}

    }
}
}
