// Stand-in for the engine's input, fed by the host each frame (Host.Press, Release, PressKey, mouseDeltaY): a plain replacement so the game's scripts run; not the engine.
namespace UnityEngine {

	public static class Input {
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && Host.mouseHeld; }
		public static float GetAxis(string axisName) { return axisName == "Mouse Y" ? Host.mouseDeltaY : 0; }
		public static Vector3 mousePosition { get { return new Vector3(Screen.width / 2, Host.mouseY, 0); } }
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
	}
}
