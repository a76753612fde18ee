/// <summary>
/// The Killed object for wolves: counts and reports a kill as deer_Death does.
/// </summary>
public class wolf_Death : deer_Death {
}
