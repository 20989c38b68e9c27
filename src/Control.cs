/*
 * Copies the character choice held in the persistent Datos object into this scene. Each of the
 * eight player slots here is switched on when the matching Datos slot is active.
 */
using UnityEngine;

public class Control : MonoBehaviour
{
    private GameObject character0;
    public GameObject player00, player01, player02, player03, player04, player05, player06, player07;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Running in Awake means the chosen characters are already active when the scene's Start
    /// methods run.
    /// </summary>
    void Awake()
    {
        character0 = GameObject.FindGameObjectWithTag("Datos");


        // Slots are only ever turned on here; one whose Datos counterpart is inactive keeps
        // whatever state the scene gave it.
        if (character0.GetComponent<Datos>().player00.activeSelf)
        {
            player00.SetActive(true);
        }

        if (character0.GetComponent<Datos>().player01.activeSelf)
        {
            player01.SetActive(true);
        }

        if (character0.GetComponent<Datos>().player02.activeSelf)
        {
            player02.SetActive(true);
        }

        if (character0.GetComponent<Datos>().player03.activeSelf)
        {
            player03.SetActive(true);
        }

        if (character0.GetComponent<Datos>().player04.activeSelf)
        {
            player04.SetActive(true);
        }

        if (character0.GetComponent<Datos>().player05.activeSelf)
        {
            player05.SetActive(true);
        }

        if (character0.GetComponent<Datos>().player06.activeSelf)
        {
            player06.SetActive(true);
        }

        if (character0.GetComponent<Datos>().player07.activeSelf)
        {
            player07.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
