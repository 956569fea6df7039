using com.solvedex.harvest;

/// <summary>
/// Whether the player's input is taken; it is off while a request is out.
/// </summary>
public class GameInputManager : SingletonMonoBehaviour<GameInputManager>
{
	public enum InputTag
	{
		InputEnableFunction
	}

	public class InputEnableFunctionArgument : CHTObject
	{
		public bool enable;

		public InputEnableFunctionArgument(bool enable)
		{
			this.enable = enable;
		}
	}

	public bool inputEnable = true;

	public void SafetyExecuteFunctionVoid(InputTag tag, CHTObject argument)
	{
		switch (tag)
		{
			case InputTag.InputEnableFunction:
				InputEnable(((InputEnableFunctionArgument)argument).enable);
				break;
		}
	}

	public void InputEnable(bool enable)
	{
		inputEnable = enable;
	}

	public void InputEnableForce()
	{
		InputEnable(true);
	}
}
