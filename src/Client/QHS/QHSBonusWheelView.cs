/*
 * Empty view component that ties the bonus wheel to its view model type through the generic
 * SGUIView base.
 */
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSBonusWheelView : SGUIView<QHSBonusWheelViewModel>
    {
    }
}
