// Stand-in for the renderer: its namespace RENNOTIA.Foundation.Serialization, which RichesOfTheKings imports; nothing of it is used.
namespace RENNOTIA.Foundation.Serialization
{
}
