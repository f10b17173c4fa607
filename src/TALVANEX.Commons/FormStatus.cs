/*
 * AddNew is the only form mode, and it is passed even when a saved plate is opened.
 */
namespace TALVANEX.Commons
{
    public enum FormStatus
    {
        AddNew
    }
}
