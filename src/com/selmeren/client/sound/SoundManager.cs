namespace com.selmeren.client.sound
{
	/// <summary>
	/// The client's sounds are played by its sound engine (engine.sound.SoundEngine, reached
	/// through Env.GetAudioSystem()); this is the name the game screens know it under.
	/// </summary>
	public static class SoundManager
	{
	}
}
