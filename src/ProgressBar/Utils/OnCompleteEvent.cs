using UnityEngine.Events;

namespace ProgressBar.Utils
{
    /// <summary>
    /// The calls a progress bar makes when it reaches 100 %.
    /// </summary>
    [System.Serializable]
    public class OnCompleteEvent : UnityEvent
    {
    }
}
