/*
 * Rectangle resolver for a key whose default value is 0, 0, 1, 1, the full area.
 */
namespace MonoTouch.Design.Client {
	public class ContentStretchResolver : RectResolver {
		public ContentStretchResolver (string key) : base (key)
		{
			DefaultValue = new float[] { 0f, 0f, 1f, 1f };
		}
	}
}
