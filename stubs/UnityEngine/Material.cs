// Stand-in for UnityEngine.Material: named colours, white until set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		/// <summary>
		/// Unity has no parameterless Material constructor; it needs a shader or a material.
		/// </summary>
		public Material()
		{
		}

		public Material(Material source)
		{
			colors = new Dictionary<string, Color>(source.colors);
		}

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}

		public Color GetColor(string propertyName)
		{
			Color color;
			return colors.TryGetValue(propertyName, out color) ? color : new Color(1f, 1f, 1f, 1f);
		}
	}
}
