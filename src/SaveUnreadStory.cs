using System.Collections.Generic;

/// <summary>
/// The unread stories, saved under SaveKey.Id.UnreadStory.
/// </summary>
public class SaveUnreadStory : IPersistentData
{
	public List<NewStory> story_data;
}
