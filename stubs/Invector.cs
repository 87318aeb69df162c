// Stand-in for the bought third-person controller (namespace Invector): only the health that src/
// reads and changes.
namespace Invector
{
	public class vThirdPersonMotor : UnityEngine.MonoBehaviour
	{
		public float currentHealth;
	}

	public class v_AIMotor : UnityEngine.MonoBehaviour
	{
		public float currentHealth;
	}
}
