// The namespace of the slots' metadata, which RebelWild's math model imports; nothing of it is used yet.
namespace RENNOTIA.Foundation.Slot.Metadata
{
}
