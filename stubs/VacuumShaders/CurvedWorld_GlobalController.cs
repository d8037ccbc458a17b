// Stand-in for the Curved World shader's global controller, which no registry serves. It only holds
// the values that ConstructorA writes; the shader that would bend the world is not rebuilt.
using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
	public class CurvedWorld_GlobalController : MonoBehaviour
	{
		public bool bIsDisabled;
		public bool enableFog;
		public float _V_CW_X_Bend_Size_GLOBAL;
		public float _V_CW_Y_Bend_Size_GLOBAL;
	}
}
