// Stand-in for the Unity engine: box colliders, layer masks and the point test of Physics2D.
namespace UnityEngine
{
	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);
		public Vector2 offset { get; set; }

		internal bool Live => enabled && !destroyed && !gameObject.destroyed && gameObject.activeInHierarchy && !gameObject.template;

		// The box in world units: position, offset, size and scale.
		internal void Box(out float x0, out float y0, out float x1, out float y1)
		{
			var p = transform.position; var s = transform.lossyScale;
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
			float hw = System.Math.Abs(size.x * s.x) / 2, hh = System.Math.Abs(size.y * s.y) / 2;
			x0 = cx - hw; x1 = cx + hw; y0 = cy - hh; y1 = cy + hh;
		}

		internal bool Holds(Vector2 p)
		{
			Box(out var x0, out var y0, out var x1, out var y1);
			return x0 <= p.x && p.x <= x1 && y0 <= p.y && p.y <= y1;
		}
	}

	// A mask left as the inspector has it (-1) matches every layer.
	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point) => OverlapPoint(point, -1);
		public static Collider2D OverlapPoint(Vector2 point, int layerMask)
		{
			foreach (var c in Host.Colliders())
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Holds(point)) return c;
			return null;
		}
	}
}
