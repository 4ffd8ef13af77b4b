using System;

namespace GooglePlayGames {
    /// <summary>
    ///   A delegate that represents a method that reports progress towards a goal (as used by
    ///   achievements that have a goal).
    ///
    ///   @param id The ID of the achievement.
    ///   @param progress The step of the progress being reported (out of 100.0f).
    ///   @param callback Called with <code>true</code> on success and <code>false</code> on failure.
    /// </summary>
    internal delegate void ReportProgress(String id, double progress, Action<bool> callback);
}
