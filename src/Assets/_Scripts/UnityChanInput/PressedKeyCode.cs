namespace UnityChan
{
	//Define the user input used in UnityChanControlScriptWithRgidBody_mecanimModified.cs and UnityChanControlScriptWithRgidBody_WithSound.cs.
	public enum PressedKeyCode
	{
		/// <summary>
		/// Values are implicit, 0 to 7 in declaration order, so reordering changes every number
		/// after the change.
		/// </summary>
		SpeedUpPressed = 0,		//UP ARROW key
		SpeedDownPressed,		//DOWN ARROW key
		ForwardPressed,			//RIGHT ARROW key
		BackPressed,			//LEFT ARROW
		LeftPressed,			//"D" key
		RightPressed,			//"F" key			
		TurnLeftPressed,		//"A" key
		TurnRightPressed		//"G" key
	}
}
