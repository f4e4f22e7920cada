/*
 * A gaze-driven VR menu button whose behaviour depends on the integer code in numberof. Start
 * writes default preferences ("tiempo" 5, "isla" 1, "audio" "painrelief") and starts the menu
 * music on Audio1. Gaze enter and exit toggle the label colour and, for codes 11–17, swap the
 * music for a preview clip and back again. A click either switches which of five panels is active,
 * stores a choice in PlayerPrefs and returns to the submenu, or loads another scene. The defaults
 * are written on every Start, so each load of this scene overwrites any earlier stored choices.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VRButton : MonoBehaviour {
    public Text Texto;
    public Color NormalColor;
    public Color Highlight;
    /// <summary>
    /// Selects what this button does. 1 opens the submenu, 2 opens the time panel, 3–5 store tiempo
    /// 5/10/15, 6 opens the islands panel, 7–9 store isla 1/2/3, 10 opens the sounds panel, 11–17
    /// store an audio name, 18 loads "Main" and 19 loads "Title". Any other value only recolours
    /// the label and plays the click.
    /// </summary>
    public int numberof;
    /// <summary>
    /// The five panels below are switched as a set, and each panel case sets all of them, so
    /// exactly one stays visible after a click.
    /// </summary>
    public GameObject Title;
    public GameObject submenu;
    public GameObject sounds;
    public GameObject meditationTime;
    public GameObject Islands;

    /// <summary>
    /// Audio1 carries the music and the previews, and Audio2 carries the hover and click effects.
    /// Calls on both go through GetComponent&lt;AudioSource&gt;(), which returns the first
    /// AudioSource on that object's GameObject.
    /// </summary>
    public AudioSource Audio1;
    public AudioSource Audio2;
    public AudioClip mainmusic;
    public AudioClip pasar;
    public AudioClip click;
    /// <summary>
    /// Preview clips matched in order to codes 11–17: uno plays for 11, dos for 12, and so on up to
    /// siete for 17.
    /// </summary>
    public AudioClip uno;
    public AudioClip dos;
    public AudioClip tres;
    public AudioClip cuatro;
    public AudioClip cinco;
    public AudioClip seis;
    public AudioClip siete;


    // Use this for initialization
    void Start () {
        PlayerPrefs.SetInt("tiempo", 5);
        PlayerPrefs.SetInt("isla", 1);
        PlayerPrefs.SetString("audio", "painrelief");
        // Stop also cancels one-shots already playing on Audio1. If several buttons share Audio1,
        // each non-19 Start clears the earlier copies of mainmusic before adding its own. A
        // code-19 button skips the Stop, so its copy layers over whatever is already playing.
        if(numberof!= 19)
        {
            Audio1.GetComponent<AudioSource>().Stop();
        }
        Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
        Texto.color = NormalColor;
	}

    /// <summary>
    /// Every code gets the hover sound and the highlight colour. Only codes 11–17 also change the
    /// music.
    /// </summary>
    public void OnGazeEneter()
    {
        Audio2.GetComponent<AudioSource>().PlayOneShot(pasar);
        Texto.color = Highlight;
        // PlayOneShot layers clips, so Stop comes first to keep a preview from mixing with the
        // menu music. For example, gazing at code 13 silences mainmusic and plays tres.
        switch (numberof)
        {
            case (11):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(uno);
                break;
            case (12):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(dos);
                break;
            case (13):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(tres);
                break;
            case (14):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(cuatro);
                break;
            case (15):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(cinco);
                break;
            case (16):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(seis);
                break;
            case (17):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(siete);
                break;
        }
    }

    /// <summary>
    /// No hover sound plays on exit. For codes 11–17, mainmusic restarts from its beginning rather
    /// than resuming, because the earlier Stop discarded its position.
    /// </summary>
    public void OnGazeExit()
    {
        Texto.color = NormalColor;
        switch (numberof)
        {
            case (11):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (12):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (13):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (14):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (15):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (16):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (17):
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
        }
    }

    /// <summary>
    /// The colour is reset first, whatever the code, so the label is not left highlighted when its
    /// panel is hidden and shown again later.
    /// </summary>
    public void OnClick()
    {
        Texto.color = NormalColor;
        switch (numberof)
        {
            // Codes 1, 3–5, 7–9 and 11–17 all end on this same layout: only the submenu is active,
            // so a stored choice takes the user back to the submenu.
            case (1):
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                break;
            case (2):
                Title.SetActive(false);
                submenu.SetActive(false);
                meditationTime.SetActive(true);
                Islands.SetActive(false);
                sounds.SetActive(false);
                break;
            case (3):
                // The Debug.Log reads the value back from PlayerPrefs, which confirms what was
                // stored and not only what was passed in.
                PlayerPrefs.SetInt("tiempo", 5);
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetInt("tiempo"));
                break;
            case (4):
                PlayerPrefs.SetInt("tiempo", 10);
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetInt("tiempo"));
                break;
            case (5):
                PlayerPrefs.SetInt("tiempo", 15);
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetInt("tiempo"));
                break;
            case (6):
                Title.SetActive(false);
                submenu.SetActive(false);
                meditationTime.SetActive(false);
                // Code 6 only opens the island list. The island number itself is stored later by
                // codes 7–9.
                Islands.SetActive(true);
                sounds.SetActive(false);
                break;
            case (7):
                // Island 1 is also the default written in Start, so choosing it changes nothing
                // unless another island was chosen earlier in this scene.
                PlayerPrefs.SetInt("isla", 1);
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetInt("isla"));
                break;
            case (8):
                PlayerPrefs.SetInt("isla", 2);
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetInt("isla"));
                break;
            case (9):
                PlayerPrefs.SetInt("isla", 3);
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetInt("isla"));
                break;
            case (10):
                Title.SetActive(false);
                submenu.SetActive(false);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                // Code 10 opens the sound list, whose entries are the 11–17 buttons that preview
                // clips on gaze.
                sounds.SetActive(true);
                break;
            case (11):
                // The stored string names the chosen track. Music is then restarted because the
                // preview begun on gaze enter is still playing, and Stop plus mainmusic replaces
                // it. If OnGazeExit fires afterwards, it restarts mainmusic once more.
                PlayerPrefs.SetString("audio", "painrelief");
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetString("audio"));
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (12):
                PlayerPrefs.SetString("audio", "depressionrelief");
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetString("audio"));
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (13):
                PlayerPrefs.SetString("audio", "relaxingmeditation");
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetString("audio"));
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (14):
                PlayerPrefs.SetString("audio", "shamanicmeditation");
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetString("audio"));
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (15):
                PlayerPrefs.SetString("audio", "sofeggioscale");
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetString("audio"));
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (16):
                PlayerPrefs.SetString("audio", "yogameditation");
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetString("audio"));
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (17):
                PlayerPrefs.SetString("audio", "zenmeditation");
                Title.SetActive(false);
                submenu.SetActive(true);
                meditationTime.SetActive(false);
                Islands.SetActive(false);
                sounds.SetActive(false);
                Debug.Log("Se ha guardado " + PlayerPrefs.GetString("audio"));
                Audio1.GetComponent<AudioSource>().Stop();
                Audio1.GetComponent<AudioSource>().PlayOneShot(mainmusic);
                break;
            case (18):
                // LoadScene takes effect at the end of the frame, so the click-sound lines after
                // the switch still run for codes 18 and 19.
                SceneManager.LoadScene("Main");
                break;
            case (19):
                SceneManager.LoadScene("Title");
                break;
        }
        // Stopping Audio2 first cuts off the hover sound and any earlier click, so quick repeated
        // clicks play one click rather than stacking.
        Audio2.GetComponent<AudioSource>().Stop();
        Audio2.GetComponent<AudioSource>().PlayOneShot(click);
    }
}
