// Stand-in for UnityEngine.Renderer: nothing is drawn; it keeps its material, one per renderer.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material ownMaterial;
		Renderer materialOwner;

		/// <summary>This renderer's own material; a copy's first read gives it its own.</summary>
		public Material material
		{
			get
			{
				if (materialOwner != this)
				{
					ownMaterial = ownMaterial == null ? new Material() : new Material(ownMaterial);
					materialOwner = this;
				}
				return ownMaterial;
			}
		}
	}
}
