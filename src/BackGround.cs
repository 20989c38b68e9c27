using UnityEngine;

public class BackGround : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float offset = Mathf.Repeat(Time.time * speed, 1);
        Vector2 offsetV = new Vector2(offset, 0);
        // sharedMaterial scrolls every object that uses this material, not only this one.
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offsetV);
    }
}
