/*
 * Swaps between two map panels. Each button hides itself and shows the other, so only one map and
 * one arrow show at a time.
 */
using UnityEngine;

public class ButtonsMaps : MonoBehaviour
{
    public GameObject Map1;
    public GameObject Map2;
    public GameObject Next;
    public GameObject Previous;
    public void ButtonNext()
    {
        Map1.SetActive(false);
        Next.SetActive(false);
        Map2.SetActive(true);
        Previous.SetActive(true);
    }
   public void ButtonPrevious()
    {
        Map1.SetActive(true);
        Next.SetActive(true);
        Map2.SetActive(false);
        Previous.SetActive(false);
    }
}
