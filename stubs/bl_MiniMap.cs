// Stand-in for the minimap asset, a renderer: it only holds what it follows.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}
