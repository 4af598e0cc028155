/// <summary>
/// The timed scoreboard, with the same parts as the classic one.
/// </summary>
public class ScoreboardTimedController : ScoreboardController {
}
