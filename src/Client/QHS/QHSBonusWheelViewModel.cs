/*
 * Empty view model type for the bonus wheel screen; it adds no data of its own.
 */
namespace RENNOTIA.Client.QHS
{
    public class QHSBonusWheelViewModel : SGUIViewModel<QHSBonusWheelViewModel>
    {

    }
}
