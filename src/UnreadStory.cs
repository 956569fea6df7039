using System.Collections.Generic;

/// <summary>
/// The stories not read yet, as the stage end reply lists them.
/// </summary>
public class UnreadStory
{
	public List<NewStory> story_data { get; set; }
}
