/*
 * While thisobject is active, every frame loads the scene named after each lvl flag that is set,
 * from "1" to "6".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class scorelevels : MonoBehaviour
{
    public bool lvl1;
    public bool lvl2;
    public bool lvl3;
    public bool lvl4;
    public bool lvl5;
    public bool lvl6;
    public GameObject thisobject;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame; with several flags set, each true flag issues its own load call, in
        // order from 1 to 6, within the same frame.
        if(thisobject.activeSelf == true)
        {
            if (lvl1 == true)
            {
                Application.LoadLevel("1");
            }

            if (lvl2 == true)
            {
                Application.LoadLevel("2");
            }
            if (lvl3 == true)
            {
                Application.LoadLevel("3");
            }
            if (lvl4 == true)
            {
                Application.LoadLevel("4");
            }
            if (lvl5 == true)
            {
                Application.LoadLevel("5");
            }
            if (lvl6 == true)
            {
                Application.LoadLevel("6");
            }
        }

    }
}
