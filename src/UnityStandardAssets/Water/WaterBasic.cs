/*
 * Scrolls the water material's wave offset over time, in edit mode too, by scaling WaveSpeed by
 * _WaveScale and elapsed time, then wrapping each component.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
	[ExecuteInEditMode]
	public class WaterBasic : MonoBehaviour
	{
		void Update (){
			Renderer waterRenderer = GetComponent<Renderer>();
			if (!waterRenderer)
				return;

			Material waterMaterial = waterRenderer.sharedMaterial;
			if (!waterMaterial)
				return;

			Vector4 waveSpeed = waterMaterial.GetVector("WaveSpeed");
			float waveScale = waterMaterial.GetFloat("_WaveScale");
			float time = Time.time / 20f;

			Vector4 offset4 = waveSpeed * (time * waveScale);
			// Repeat wraps each component into [0,1); for example, 1.3 becomes 0.3.
			Vector4 offsetClamped = new Vector4(Mathf.Repeat(offset4.x, 1f), Mathf.Repeat(offset4.y, 1f), Mathf.Repeat(offset4.z, 1f), Mathf.Repeat(offset4.w, 1f));
			waterMaterial.SetVector("_WaveOffset", offsetClamped);
		}
	}
}
