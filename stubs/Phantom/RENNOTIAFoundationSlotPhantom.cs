// Stand-in for the renderer: its namespace RENNOTIA.Foundation.Slot.Phantom, which RichesOfTheKings imports; nothing of it is used.
namespace RENNOTIA.Foundation.Slot.Phantom
{
}
