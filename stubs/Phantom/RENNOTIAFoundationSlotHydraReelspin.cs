// Stand-in for the renderer: its namespace RENNOTIA.Foundation.Slot.Hydra.Reelspin, which RichesOfTheKings imports; nothing of it is used.
namespace RENNOTIA.Foundation.Slot.Hydra.Reelspin
{
}
