// A plain stand-in for the Unity engine's UI parts (UnityEngine.UI), not the engine: buttons and a text's vertex effects.
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Button : MonoBehaviour { }

	public struct UIVertex {
		public Vector3 position;
		public Color32 color;
	}

	public abstract class BaseVertexEffect : MonoBehaviour {
		public bool IsActive() => gameObject.activeSelf;
		public abstract void ModifyVertices(List<UIVertex> verts);
	}
}
