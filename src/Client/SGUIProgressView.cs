/*
 * A non-generic progress view bound to SGUIProgressViewModel.
 */
using UnityEngine;

namespace RENNOTIA.Client
{
    public abstract class SGUIProgressView : SGUIProgressView<SGUIProgressViewModel>
    {
    }
}
