/*
 * Lets the player pick one of eight characters by making only that character's object active. The
 * objects are held on the Datos component of the object tagged Datos. After setting the choice,
 * each Select method loads the scene named SL. The choice is stored only in which player object is
 * active, so any code that reads it must use the same Datos object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterSelect : MonoBehaviour
{
    public GameObject character0;
    // Start is called before the first frame update
    void Start()
    {

        // Looked up by tag once at Start. If no object has that tag, character0 is null and every
        // Select call throws before any scene loads.
        character0 = GameObject.FindGameObjectWithTag("Datos");

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Every one of the eight slots is set, not just the chosen one, so a choice made earlier in
    /// the session is cleared. An unassigned slot in Datos throws and stops the method before the
    /// load.
    /// </summary>
    public void Select00()
    {
        character0.GetComponent<Datos>().player00.SetActive(true);
        character0.GetComponent<Datos>().player01.SetActive(false);
        character0.GetComponent<Datos>().player02.SetActive(false);
        character0.GetComponent<Datos>().player03.SetActive(false);
        character0.GetComponent<Datos>().player04.SetActive(false);
        character0.GetComponent<Datos>().player05.SetActive(false);
        character0.GetComponent<Datos>().player06.SetActive(false);
        character0.GetComponent<Datos>().player07.SetActive(false);

        // Loading by name needs SL in the build settings. The load finishes after this frame, so
        // all eight SetActive calls above take effect first.
        SceneManager.LoadScene("SL");
    }
    /// <summary>
    /// Same pattern as Select00, with only player01 active. Any new character needs a new slot in
    /// Datos and an extra false line in every method.
    /// </summary>
    public void Select01()
    {
        character0.GetComponent<Datos>().player00.SetActive(false);
        character0.GetComponent<Datos>().player01.SetActive(true);
        character0.GetComponent<Datos>().player02.SetActive(false);
        character0.GetComponent<Datos>().player03.SetActive(false);
        character0.GetComponent<Datos>().player04.SetActive(false);
        character0.GetComponent<Datos>().player05.SetActive(false);
        character0.GetComponent<Datos>().player06.SetActive(false);
        character0.GetComponent<Datos>().player07.SetActive(false);

        SceneManager.LoadScene("SL");
    }
    /// <summary>
    /// Only player02 is left active here. The two slots on either side are switched off in the same
    /// call.
    /// </summary>
    public void Select02()
    {
        character0.GetComponent<Datos>().player00.SetActive(false);
        character0.GetComponent<Datos>().player01.SetActive(false);
        character0.GetComponent<Datos>().player02.SetActive(true);
        character0.GetComponent<Datos>().player03.SetActive(false);
        character0.GetComponent<Datos>().player04.SetActive(false);
        character0.GetComponent<Datos>().player05.SetActive(false);
        character0.GetComponent<Datos>().player06.SetActive(false);
        character0.GetComponent<Datos>().player07.SetActive(false);



        SceneManager.LoadScene("SL");
    }
    /// <summary>
    /// Selects player03. The order of the SetActive calls does not matter because none of them
    /// reads another's result.
    /// </summary>
    public void Select03()
    {
        character0.GetComponent<Datos>().player00.SetActive(false);
        character0.GetComponent<Datos>().player01.SetActive(false);
        character0.GetComponent<Datos>().player02.SetActive(false);
        character0.GetComponent<Datos>().player03.SetActive(true);
        character0.GetComponent<Datos>().player04.SetActive(false);
        character0.GetComponent<Datos>().player05.SetActive(false);
        character0.GetComponent<Datos>().player06.SetActive(false);
        character0.GetComponent<Datos>().player07.SetActive(false);

        SceneManager.LoadScene("SL");
    }
    /// <summary>
    /// Selects player04. GetComponent is called again for each line and finds the same Datos
    /// component each time.
    /// </summary>
    public void Select04()
    {
        character0.GetComponent<Datos>().player00.SetActive(false);
        character0.GetComponent<Datos>().player01.SetActive(false);
        character0.GetComponent<Datos>().player02.SetActive(false);
        character0.GetComponent<Datos>().player03.SetActive(false);
        character0.GetComponent<Datos>().player04.SetActive(true);
        character0.GetComponent<Datos>().player05.SetActive(false);
        character0.GetComponent<Datos>().player06.SetActive(false);
        character0.GetComponent<Datos>().player07.SetActive(false);

        SceneManager.LoadScene("SL");
    }
    /// <summary>
    /// Selects player05. Every other slot is set inactive, as in the other Select methods.
    /// </summary>
    public void Select05()
    {
        character0.GetComponent<Datos>().player00.SetActive(false);
        character0.GetComponent<Datos>().player01.SetActive(false);
        character0.GetComponent<Datos>().player02.SetActive(false);
        character0.GetComponent<Datos>().player03.SetActive(false);
        character0.GetComponent<Datos>().player04.SetActive(false);
        character0.GetComponent<Datos>().player05.SetActive(true);
        character0.GetComponent<Datos>().player06.SetActive(false);
        character0.GetComponent<Datos>().player07.SetActive(false);

        SceneManager.LoadScene("SL");
    }
    /// <summary>
    /// Selects player06, leaving the other seven slots inactive before the scene change.
    /// </summary>
    public void Select06()
    {
        character0.GetComponent<Datos>().player00.SetActive(false);
        character0.GetComponent<Datos>().player01.SetActive(false);
        character0.GetComponent<Datos>().player02.SetActive(false);
        character0.GetComponent<Datos>().player03.SetActive(false);
        character0.GetComponent<Datos>().player04.SetActive(false);
        character0.GetComponent<Datos>().player05.SetActive(false);
        character0.GetComponent<Datos>().player06.SetActive(true);
        character0.GetComponent<Datos>().player07.SetActive(false);

        SceneManager.LoadScene("SL");
    }
    /// <summary>
    /// Selects player07, the last of the eight slots.
    /// </summary>
    public void Select07()
    {
        character0.GetComponent<Datos>().player00.SetActive(false);
        character0.GetComponent<Datos>().player01.SetActive(false);
        character0.GetComponent<Datos>().player02.SetActive(false);
        character0.GetComponent<Datos>().player03.SetActive(false);
        character0.GetComponent<Datos>().player04.SetActive(false);
        character0.GetComponent<Datos>().player05.SetActive(false);
        character0.GetComponent<Datos>().player06.SetActive(false);
        character0.GetComponent<Datos>().player07.SetActive(true);

        SceneManager.LoadScene("SL");
    }
}
