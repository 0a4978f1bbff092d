/*
 * Decides at Start whether this coin-store entry point also shows a special-offer button, and
 * records where the player is so that each click opens the matching store popup tagged with that
 * origin. Offer mode needs the config flag, a hot offer from the store service and an assigned
 * OfferButton. Otherwise the controller falls back to Normal and hides any offer button.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    public class QHSBuyButtonController : QHSViewController
    {
        private enum State
        {
            Normal,
            Offer
        };

        [SerializeField]
        private GameObject BuyButton;

        [SerializeField]
        private GameObject OfferButton;

        private State state;

        string origin = "unknown";

        void Start()
        {
            // Both conditions must hold for Offer, and when the config flag is false the store
            // check is not made.
            state = Client.AppData.ConfigData.ClientConfig.ShowSpecialOfferButton && Client.Stores.IsThereHotOffer() ? State.Offer : State.Normal;
            if (state == State.Offer)
            {
                if (OfferButton != null)
                    OfferButton.gameObject.SetActive(true);
                else
                {
                    state = State.Normal;
                    LogError("Special Offer Button is null, changed back to Normal mode");
                }
            }
            else if (state == State.Normal)
            {
                if (OfferButton != null)
                    OfferButton.gameObject.SetActive(false);
            }
            if (Client.SlotsService.CurrentPlayingSlotModel != null)
            {
                origin = Client.SlotsService.CurrentPlayingSlotModel.Name;
            }
            else
            {
                origin = "Lobby";
            }
        }

        public void OnBuyButtonClicked()
        {
            Client.Popups.AddPopup(StoreTypes.BuyCoins, origin, "Click");
        }

        public void OnSpecialOfferClicked()
        {
            Client.Popups.AddPopup(StoreTypes.HotOffer, origin, "Click");
        }
    }
}
