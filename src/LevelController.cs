/*
 * Builds a level-select screen from scene objects. Start shows the first page in paginasList,
 * reads the highest unlocked level from PlayerPrefs into level, and then loadLevel labels every
 * entry in levelsList. Update returns to Menu on Escape and turns a click on an unlocked
 * "level<n>" object into a stored BusLevelID and a load of the Coach scene. doIzq and deDer step
 * pagina with wraparound, and loadPagina activates only that page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelController : MonoBehaviour
{
    public GameObject[] paginasList;
    int pagina;
    public GameObject[] levelsList;
    int level;
    Ray ray;
    RaycastHit hit;

    // Use this for initialization
    void Start()
    {
        pagina = 0;
        loadPagina();
        // GetInt returns 0 when RecordLevel was never saved, so only level 0 starts unlocked.
        level = PlayerPrefs.GetInt("RecordLevel");
        loadLevel();
    }

    void loadLevel()
    {
        for (int i = 0; i < levelsList.Length; i++)
        {
            // Every levelsList entry needs children named levelText, bestText and lock, or the
            // lookups below fail.
            TextMesh text = levelsList[i].transform.Find("levelText").GetComponent<TextMesh>();
            text.text = i + "";

            TextMesh bestText = levelsList[i].transform.Find("bestText").GetComponent<TextMesh>();
            if (i == 0)
            {
                bestText.text = "TUTORIAL";
            }
            else
            {
                //el mejor tiempo
                float minutes = PlayerPrefs.GetFloat("BusMinutes" + i);
                float seconds = PlayerPrefs.GetFloat("BusSeconds" + i);
                string sMinutes = minutes + "";
                string sSeconds = Mathf.Floor(seconds) + "";
                if (minutes < 10)
                {
                    sMinutes = "0" + minutes;
                }
                if (seconds < 10)
                {
                    sSeconds = "0" + Mathf.Floor(seconds);
                }
                bestText.text = "BEST TIME: \n" + (sMinutes + ":" + sSeconds);
            }

            GameObject lockSprite = levelsList[i].transform.Find("lock").gameObject;
            // Entries 0 through level are unlocked, so a RecordLevel of 3 unlocks four entries.
            // Locks are only hidden here, never shown again.
            if (level >= i)
            {
                lockSprite.SetActive(false);
            }

        }
    }

    public void onBack()
    {
        UnityManager.GetActiveUnityManager.LoadSceneMute("Menu");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            UnityManager.GetActiveUnityManager.LoadSceneMute("Menu");
        }
        
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.gameObject.name.StartsWith("level"))
                {
                    // Substring(5) drops the "level" prefix, so "level12" gives 12. Any hit name
                    // starting with "level" that isn't followed by an integer makes int.Parse
                    // throw.
                    string cad = hit.transform.gameObject.name.Substring(5);
                    int id = int.Parse(cad);
                    // This uses the same unlock rule as loadLevel.
                    if (id <= level)
                    {
                        PlayerPrefs.SetInt ("BusLevelID", id);

                        SceneManager.LoadScene("Coach");
                    }
                }
            }
        }
    }

    public void doIzq()
    {
        // From page 0 this wraps to the last page; with 3 pages, 0 goes to 2.
        if (pagina <= 0)
        {
            pagina = paginasList.Length - 1;
        }
        else
        {
            pagina--;
        }
        loadPagina();
    }

    public void deDer()
    {
        // From the last page this wraps back to 0.
        if (pagina >= paginasList.Length - 1)
        {
            pagina = 0;
        }
        else
        {
            pagina++;
        }
        loadPagina();
    }

    void loadPagina()
    {
        for (int i = 0; i < paginasList.Length; i++)
        {
            paginasList[i].SetActive(false);
        }
        // pagina must be a valid index, so paginasList needs at least one page even for the call
        // from Start.
        paginasList[pagina].SetActive(true);
    }
}
