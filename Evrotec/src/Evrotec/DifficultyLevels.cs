/*
 * Levels of detail for the settings controls: a control is shown when the chosen level is at least
 * its own DifficultyLevel. Basic is the basic level; Advanced is the higher one.
 */
namespace Evrotec.DifficultyLevels
{
    public enum Difficulty
    {
        Basic = 0,
        Advanced = 1
    }
}

namespace Evrotec
{
    /// <summary>
    /// A settings control that can be shown or hidden by level.
    /// </summary>
    public interface IDifficultyLevel
    {
        DifficultyLevels.Difficulty DifficultyLevel { get; set; }
        void ChangeLevel(DifficultyLevels.Difficulty level);
    }
}
