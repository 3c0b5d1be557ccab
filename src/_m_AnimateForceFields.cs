/*
 * Scrolls the shared material's _MainTex vertically by scrollSpeed per second. When the offset
 * falls below -10, which happens with a negative scrollSpeed, 10 is added back to it.
 */
using UnityEngine;

public class _m_AnimateForceFields : MonoBehaviour 
{	
	public Material forceField;
    public float scrollSpeed = 0.5F;
	
    float offset;

	void Update() 
	{
        offset += Time.deltaTime * scrollSpeed;

        forceField.SetTextureOffset("_MainTex", new Vector2(0, offset));

        float y = forceField.GetTextureOffset("_MainTex").y;
        if (y<-10)
            offset += 10;
	}
}
