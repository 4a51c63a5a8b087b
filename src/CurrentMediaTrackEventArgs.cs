/*
 * Event arguments carrying one track name, fixed at construction and read through TrackName.
 */
using System;

using SYVILIA.TrackObjects;

namespace SYVILIA.MediaPlayerControl
{
    public class CurrentMediaTrackEventArgs: EventArgs
    {
        private readonly String _track = "";

        /// <summary>
        /// Stores the argument as given, so a null replaces the empty default.
        /// </summary>
        public CurrentMediaTrackEventArgs(String track)    { _track = track; }

        public String TrackName                             { get => _track; }

    }
}
