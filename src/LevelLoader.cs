using UnityEngine;

public class LevelLoader : MonoBehaviour
{
    public VehicleType vehicleType;
    public GameObject[] Levels;
    public GameObject[] Cars;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(vehicleType);
        if(vehicleType == VehicleType.Bus)
        {
            // An unsaved ID reads as 0, enabling the first level; out-of-range IDs throw.
            Levels[PlayerPrefs.GetInt("BusLevelID")].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, so sound toggles apply immediately.
        if (GlobalVars.sound == true)
        {
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;
        }
    }
}
