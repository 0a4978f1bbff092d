/*
 * Holds public references to the slot bar's UI elements for assignment in the Unity Inspector; it
 * has no behaviour, so other code reads these fields directly.
 */
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.UI;

public class QHSSlotBarsView : MonoBehaviour 
{
    public Button BackButton;

    public Text Bankroll;
    public Button BuyCoinsButton;
    public Animator BuyCoinsAnimator;

    public Text Rank;
    public Text RankProgressPercent;
    public CanvasGroup SoundToggle;
    
    public Button InfoButton;
    
    public Text Lines;
    public Button DecreaseTotalBetButton;
    public Text TotalBet;
    public Button IncreaseTotalBetButton;
    public Button MaxBetButton;
    
    public Text TotalWin;
    public Text Message;
    
    public Button SpinButton;
    public Button StopButton;
    public Button AutoSpinStopButton;

    public Button CheatsButton;

    public QHSPlayerImageViewController UsersProfileImage;
}
