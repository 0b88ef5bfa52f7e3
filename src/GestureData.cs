/*
 * States and phases for gesture recognition, finger motion and hover, and continuous gestures.
 */
using UnityEngine;

public enum GestureRecognitionState
{
	Ready,
	Started,
	InProgress,
	Failed,
	Ended,
	/// <summary>
	/// Recognized and Ended share one value.
	/// </summary>
	Recognized = Ended
}

public enum GestureResetMode
{
	Default,
	NextFrame,
	EndOfTouchSequence
}

public enum FingerMotionPhase
{
	None,
	Started,
	Updated,
	Ended
}

public enum FingerHoverPhase
{
	None,
	Enter,
	Exit
}

public enum ContinuousGesturePhase
{
	None,
	Started,
	Updated,
	Ended
}
