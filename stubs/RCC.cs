// Stand-in for the bought car controller: its switches and the engine toggle that src/ uses; it
// does not drive.
public class RCCCarControllerV2 : UnityEngine.MonoBehaviour
{
	public bool canControl;
	public bool runEngineAtAwake;
	public bool engineRunning;

	public void KillOrStartEngine () => engineRunning = !engineRunning;
}

public class RCCCarCamera : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform playerCar;
}
