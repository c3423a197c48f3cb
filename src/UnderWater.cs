using UnityEngine;
using System;

[Serializable]
public partial class UnderWater : MonoBehaviour
{
	public float WaterLevel;
	private bool isUnderWater;
	private Color NormalColor;
	private Color UnderWaterColor;

	public UnderWater() {
	}

	public virtual void Start()
	{
		NormalColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		UnderWaterColor = new Color(0.22f, 0.45f, 0.77f, 0.5f);
	}
	
	public virtual void Update()
	{
		// Fog is reset only when the object crosses WaterLevel. isUnderWater starts false, so an
		// object starting below the surface switches on the first frame, while one starting above
		// keeps the scene's fog until it first dips.
		if (this.transform.position.y < WaterLevel != isUnderWater)
		{
			isUnderWater = (this.transform.position.y < WaterLevel);
			
			if (isUnderWater) setUnderWater();
			if (!isUnderWater) setNormal();
		}
	}
	
	public virtual void setNormal()
	{
		RenderSettings.fogColor = NormalColor;
		RenderSettings.fogDensity = 0.002f;
	}

	public virtual void setUnderWater()
	{
		// setNormal never switches fog off; it only restores grey fog at low density.
		RenderSettings.fog = true;
		RenderSettings.fogColor = UnderWaterColor;
		RenderSettings.fogDensity = 0.05f;
	}
	
	public virtual void Main()
	{
	}
}
