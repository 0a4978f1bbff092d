/*
 * A result is set up from a previous Frame, then cleaned up.
 */
namespace RENNOTIA.Foundation.Slot
{
    public interface IResult
    {
        void SetupResult(Frame lPreviousResults);
        void Cleanup();
    }
}
