// Stand-in for the Unity engine: cameras, renderers and materials. Nothing is drawn; a camera maps
// points as a plain orthographic camera looking along +z.
namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// These are fixed values that can be set, unlike Unity, where both are read-only and give
		/// the actual screen size.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;

		// The active camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && !go.destroyed && go.activeInHierarchy && go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}

		float PixelsPerUnit { get { return Screen.height / 2f / orthographicSize; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(d.x * PixelsPerUnit + Screen.width / 2f, d.y * PixelsPerUnit + Screen.height / 2f, d.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x - Screen.width / 2f) / PixelsPerUnit, p.y + (position.y - Screen.height / 2f) / PixelsPerUnit, p.z), Vector3.forward);
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
		public Vector2 mainTextureScale = new Vector2(1, 1);
		internal Vector2 offset;
		public Material(string name) { this.name = name; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { this.offset = offset; }
	}
}
