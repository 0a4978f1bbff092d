/*
 * Measures how long the app stayed paused by recording real time when Unity reports a pause and
 * subtracting that time on resume. The result is held until a caller reads it, and reading resets
 * it to zero, so each pause is reported once and a newer pause overwrites an unread one.
 */
namespace RENNOTIA.Client.QHS
{
    using UnityEngine;

    class QHSAppPauseDetector : QHSMonoBehaviour
    {
        private double pauseStartTime;
        private double pauseDurationInSec;
        private bool pauseTriggerOn = false;

        public void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                this.pauseTriggerOn = true;
                this.pauseStartTime = Time.realtimeSinceStartup;//Keep in mind that Time.realtimeSinceStartup will both return time in seconds with small fraction multiplication
            }
            else
            {
                // Ignores a resume with no recorded pause, which would otherwise measure from a
                // start time of zero and report the whole time since startup.
                if (this.pauseTriggerOn)
                {
                    this.pauseDurationInSec = Time.realtimeSinceStartup - this.pauseStartTime;
                }
                this.pauseTriggerOn = false;
            }
        }

        public bool IsAppResumedAndClear()
        {
            var duration = this.GetLastPauseDurationAndClear();
            return duration > 0;
        }

        public double GetLastPauseDurationAndClear()
        {
            var durationToReturn = this.pauseDurationInSec;
            this.pauseDurationInSec = 0;
            return durationToReturn;
        }
    }
}
