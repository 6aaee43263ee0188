// Stands in for Unity's UnityEngine texture types (Texture, Texture2D, TextureFormat, ImageConversion,
// Sprite, WebCamTexture, WebCamDevice), written for this project. Texture2D holds real pixels; PNG
// encoding and decoding go through the BigGustave package. There is no renderer and no camera:
// ReadPixels gives black pixels and WebCamTexture gives a blank frame.
using System;
using BigGustave;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	// Pixels are kept as 8-bit channels, as Unity keeps them for these formats; index = y * width + x,
	// row y = 0 at the bottom.
	public sealed class Texture2D : Texture
	{
		int w;
		int h;
		Color32[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.format = format;
			Allocate(width, height);
		}

		public TextureFormat format { get; private set; }

		public override int width
		{
			get { return w; }
			set { throw new NotSupportedException("Texture2D.width cannot be set; use Resize."); }
		}

		public override int height
		{
			get { return h; }
			set { throw new NotSupportedException("Texture2D.height cannot be set; use Resize."); }
		}

		void Allocate(int width, int height)
		{
			w = width;
			h = height;
			pixels = new Color32[width * height];
			Color32 blank = Store(Color.clear);
			for (int i = 0; i < pixels.Length; i++) pixels[i] = blank;
		}

		Color32 Store(Color c)
		{
			Color32 p = c;
			if (format == TextureFormat.RGB24) p.a = 255;
			return p;
		}

		// Out-of-range coordinates repeat, as with Unity's default wrap mode.
		public Color GetPixel(int x, int y)
		{
			if (w == 0 || h == 0) return Color.clear;
			x %= w; if (x < 0) x += w;
			y %= h; if (y < 0) y += h;
			return pixels[y * w + x];
		}

		public Color[] GetPixels()
		{
			Color[] result = new Color[pixels.Length];
			for (int i = 0; i < pixels.Length; i++) result[i] = pixels[i];
			return result;
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= w || y >= h) return;
			pixels[y * w + x] = Store(color);
		}

		public void SetPixels(Color[] colors)
		{
			if (colors == null) throw new ArgumentNullException("colors");
			if (colors.Length < pixels.Length)
				throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data in the array.");
			for (int i = 0; i < pixels.Length; i++) pixels[i] = Store(colors[i]);
		}

		// Uploads to the GPU in Unity; nothing to do here.
		public void Apply() { }

		internal void Replace(int width, int height, Color32[] newPixels, TextureFormat newFormat)
		{
			w = width;
			h = height;
			pixels = newPixels;
			format = newFormat;
		}

		internal Color32 RawPixel(int x, int y) { return pixels[y * w + x]; }
	}

	public static class ImageConversion
	{
		// Always written as 8-bit RGBA: BigGustave 1.0.6 writes a broken palette image when asked for
		// no alpha channel. An RGB24 texture's pixels are opaque, so its colours are unchanged.
		public static byte[] EncodeToPNG(this Texture2D tex)
		{
			PngBuilder builder = PngBuilder.Create(tex.width, tex.height, true);
			for (int y = 0; y < tex.height; y++)
			{
				int pngY = tex.height - 1 - y; // PNG rows go top-down, Unity's bottom-up
				for (int x = 0; x < tex.width; x++)
				{
					Color32 c = tex.RawPixel(x, y);
					builder.SetPixel(new Pixel(c.r, c.g, c.b, c.a, false), x, pngY);
				}
			}
			return builder.Save();
		}

		// As Unity: a PNG replaces the texture's size and pixels and makes it ARGB32.
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			if (tex == null || data == null || data.Length == 0) return false;
			Png png;
			Color32[] pixels;
			try
			{
				png = Png.Open(data);
				int w = png.Width, h = png.Height;
				pixels = new Color32[w * h];
				for (int pngY = 0; pngY < h; pngY++)
				{
					int y = h - 1 - pngY;
					for (int x = 0; x < w; x++)
					{
						Pixel p = png.GetPixel(x, pngY);
						pixels[y * w + x] = new Color32(p.R, p.G, p.B, p.A);
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			tex.Replace(png.Width, png.Height, pixels, TextureFormat.ARGB32);
			return true;
		}
	}

	public sealed class Sprite : Object
	{
		internal Sprite() { }

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite sprite = new Sprite();
			sprite.texture = texture;
			sprite.rect = rect;
			return sprite;
		}
	}

	public struct WebCamDevice
	{
		public WebCamDevice(string name, bool isFrontFacing)
		{
			this.name = name;
			this.isFrontFacing = isFrontFacing;
		}

		public string name { get; private set; }
		public bool isFrontFacing { get; private set; }
	}

	// A device stand-in: plays and gives a blank frame of the requested size.
	public sealed class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices { get; set; } = new WebCamDevice[] { new WebCamDevice("Camera 0", false) };

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
		{
			this.deviceName = deviceName;
			width = requestedWidth;
			height = requestedHeight;
		}

		public string deviceName { get; set; }
		public bool isPlaying { get; private set; }
		public int videoRotationAngle { get; set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
