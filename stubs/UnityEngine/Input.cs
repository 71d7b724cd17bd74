// Stand-in for Unity's Input, Touch, KeyCode, Time, Screen, Camera, Application, AsyncOperation, SystemInfo and DeviceType; not Unity itself: all read from or handed to the host (UnityEngine.Host.Engine).
using UnityEngine.Host;

namespace UnityEngine {
	public struct Touch {
		public Vector2 position;
	}

	public enum KeyCode { Escape = 27 }

	// one snapshot a frame, taken by Engine.Step from Engine.SetTouches / PressKey; the mouse follows the first finger
	public static class Input {
		public static Touch[] touches {
			get { return Engine.touches; }
		}

		public static int touchCount {
			get { return Engine.touches.Length; }
		}

		public static Vector3 mousePosition {
			get { return Engine.mousePos; }
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && Engine.mouseHeld;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && Engine.mouseUp;
		}

		public static bool GetKeyDown(KeyCode key) {
			return Engine.keysDown.Contains(key);
		}
	}

	public static class Time {
		static float scale = 1;

		public static float time {
			get { return Engine.time; }
		}

		public static float deltaTime {
			get { return 1f / 60; }
		}

		public static int frameCount {
			get { return Engine.frame; }
		}

		public static float timeScale {
			get { return scale; }
			set { scale = value; }
		}
	}

	public static class Screen {
		public static int width {
			get { return 720; }
		}

		public static int height {
			get { return 1280; }
		}
	}

	// orthographic, size 16
	public sealed class Camera : Behaviour {
		float camAspect = 0.5625f;

		// the current scene's first Camera
		public static Camera main {
			get {
				if (Engine.mainCam == null) {
					foreach (GameObject g in Engine.objects) {
						Camera c = g.GetComponent<Camera>();
						if ((object)c != null) { Engine.mainCam = c; break; }
					}
				}
				return Engine.mainCam;
			}
		}

		public float aspect {
			get { return camAspect; }
			set { camAspect = value; }
		}

		public float nearClipPlane {
			get { return 0.3f; }
		}

		// screen pixels, origin bottom-left; z is the distance in front of the camera
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x / Screen.width - 0.5f) * 32 * camAspect, c.y + (position.y / Screen.height - 0.5f) * 32, c.z + position.z);
		}

		internal override void CopyTo(Component c) {
			((Camera)c).camAspect = camAspect;
		}
	}

	public class AsyncOperation {
		internal AsyncOperation() {
		}
	}

	public static class Application {
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; }

		// takes effect at the start of the next frame
		public static void LoadLevel(string name) {
			Engine.LoadScene(name);
		}

		public static AsyncOperation LoadLevelAsync(string levelName) {
			Engine.LoadScene(levelName);
			return new AsyncOperation();
		}

		public static void Quit() {
			if (!Engine.quit) Engine.Log("Application.Quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url) {
			Engine.Log("Application.OpenURL " + url);
		}
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo {
		public static DeviceType deviceType {
			get { return Engine.DeviceType; }
		}
	}
}
