// Stand-in for the Unity engine (UnityEngine): Camera with a simple perspective projection on a 960x640 screen.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		const float Near = 0.3f;

		public float fieldOfView = 60f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineLoop.objects)
				{
					if (go.destroyed || !go.activeInHierarchy || go.tag != "MainCamera")
						continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabledValue)
						return c;
				}
				return null;
			}
		}

		Rect Pixels { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }

		float TanHalf { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		// Camera-space direction (z = 1) through a screen point.
		Vector3 Through(Vector3 screen)
		{
			Rect p = Pixels;
			float nx = (screen.x - p.x) / p.width * 2f - 1f;
			float ny = (screen.y - p.y) / p.height * 2f - 1f;
			return new Vector3(nx * TanHalf * (p.width / p.height), ny * TanHalf, 1f);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * (Through(position) * position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Rect p = Pixels;
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float nx = l.x / (l.z * TanHalf * (p.width / p.height));
			float ny = l.y / (l.z * TanHalf);
			return new Vector3(p.x + (nx + 1f) * 0.5f * p.width, p.y + (ny + 1f) * 0.5f * p.height, l.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 d = Through(position);
			return new Ray(transform.position + transform.rotation * (d * Near), transform.rotation * d);
		}
	}
}
