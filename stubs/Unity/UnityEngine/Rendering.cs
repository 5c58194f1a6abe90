// Stand-in for the engine's rendering parts (no renderer: only their state): a plain replacement so the game's scripts run; not the engine.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine {

	public class Material : Object {
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
		public Color color = Color.white;

		public Material() {}
		public Material(Material source) {
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
			color = source.color;
			name = source.name + " (Instance)";
		}
	}

	// material/materials give this renderer its own copies of the shared materials on first use.
	public class Renderer : Component {
		public bool enabled = true;
		Material[] slots = new Material[0];
		bool own;

		public Material sharedMaterial {
			get { return slots.Length > 0 ? slots[0] : null; }
			set { if (slots.Length == 0) slots = new Material[1]; slots[0] = value; }
		}
		public Material material {
			get { Own(); return sharedMaterial; }
			set { sharedMaterial = value; }
		}
		public Material[] materials {
			get { Own(); return (Material[])slots.Clone(); }
			set { slots = (Material[])value.Clone(); own = false; }
		}
		void Own() {
			if (own) return;
			for (int i = 0; i < slots.Length; i++) if (slots[i] != null) slots[i] = new Material(slots[i]);
			own = true;
		}
		internal override void Copied() { slots = (Material[])slots.Clone(); own = false; }
	}

	public class MeshRenderer : Renderer {}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public static Camera main {
			get {
				foreach (var g in Host.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
	}

	public class Sprite : Object {}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		byte[] rgba;

		public Texture2D(int width, int height) { Size(width, height); }
		/// <summary>
		/// Format and mipmap are ignored: pixels are always four bytes each, in red, green, blue,
		/// alpha order.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) {}
		internal void Size(int w, int h) { width = w; height = h; rgba = new byte[w * h * 4]; }

		// The screen is blank: the read area becomes opaque black.
		public void ReadPixels(Rect source, int destX, int destY) {
			for (int y = 0; y < source.height; y++)
				for (int x = 0; x < source.width; x++)
					if (destX + x < width && destY + y < height) {
						int i = ((destY + y) * width + destX + x) * 4;
						rgba[i] = rgba[i + 1] = rgba[i + 2] = 0;
						rgba[i + 3] = 255;
					}
		}

		/// <summary>
		/// Empty: Unity uploads the pixel changes to the GPU here, and with no renderer there is
		/// nothing to upload.
		/// </summary>
		public void Apply() {}

		// An 8-bit RGBA PNG; rows are kept bottom-up, so the last row is written first.
		public byte[] EncodeToPNG() {
			var data = new MemoryStream();
			using (var z = new ZLibStream(data, CompressionLevel.Fastest, true))
				for (int y = height - 1; y >= 0; y--) {
					z.WriteByte(0);
					z.Write(rgba, y * width * 4, width * 4);
				}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var head = new byte[13];
			BigEndian(head, 0, width);
			BigEndian(head, 4, height);
			head[8] = 8; head[9] = 6;
			Chunk(png, "IHDR", head);
			Chunk(png, "IDAT", data.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v) { for (int i = 0; i < 4; i++) b[at + i] = (byte)(v >> (24 - 8 * i)); }

		static void Chunk(Stream s, string type, byte[] data) {
			var b = new byte[data.Length + 12];
			BigEndian(b, 0, data.Length);
			Encoding.ASCII.GetBytes(type).CopyTo(b, 4);
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < b.Length - 4; i++) {
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
			}
			BigEndian(b, b.Length - 4, (int)~crc);
			s.Write(b);
		}
	}
}
