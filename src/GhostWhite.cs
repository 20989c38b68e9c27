/*
 * Healer that, every Rate seconds after a half-second wind-up, spawns Objeto at Sanacion and adds
 * 10 health to the linked GhostBlack while that health is under 150. It destroys itself once the
 * GhostBlack is gone.
 */
using UnityEngine;


public class GhostWhite : MonoBehaviour
{
    public GameObject Sanacion;
    public GameObject Objeto;

    public GameObject GhostBlack;


    public float Rate;
    private float Next;
    public float TopRate;
    private Animator anim;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {

        if (GhostBlack != null && Time.time > Next && GhostBlack.GetComponent<GhostBlack>().enemyHealth < 150)
        {
            anim.SetBool("Atack", true);

            if (Time.time > Next + 0.5)
            {
                Next = Time.time + Rate;
                Instantiate(Objeto, Sanacion.transform.position, Sanacion.transform.rotation);
                // The limit is checked before the add, so health can reach up to 159; for example,
                // 149 becomes 159.
                GhostBlack.GetComponent<GhostBlack>().enemyHealth += 10;
                anim.SetBool("Atack", false);

            }
        }
        if (GhostBlack == null)
        {
            Destroy(gameObject);
        }
    }


    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet")
        {

            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 5f);


        }
    }



}
