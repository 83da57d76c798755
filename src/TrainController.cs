/*
 * Moves the train backward along its local z axis at throttle value times speed. It also handles
 * the tutorial panels, brake, horn, wipers and scene loads from UI callbacks. brakeDown starts
 * true, so the train stays still until the brake slider goes below 0.5. Tutorial panels pause
 * through Time.timeScale, so each scene load restores it to 1 first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TrainController : MonoBehaviour
{
    public Slider raceSlider;
    private Rigidbody rigidBody;
    public float speed;
    private float sliderValue;
    private bool sliderUp;
    public Text txtSliderValue;
    private float tempSliderValue;
    private bool maxSliderVal;
    private bool wiperAnim;
    public Animation anim1;
    public Animation anim2;
    public GameObject startingPoint;
    public Text txtTotalCoveredDistance;
    public GameObject[] teach;
    private bool brakeDown = true;
    /// <summary>
    /// Hides panel num-1 and shows panel num paused; past the last panel, time simply resumes.
    /// </summary>
    public void showTeach(int num)
    {
        Time.timeScale = 1;
        if(num - 1 >= 0)
        {
            teach[num - 1].SetActive(false);
        }
        if(num < teach.Length)
        {
            teach[num].SetActive(true);
            Time.timeScale = 0f;
            Constant.instance.changeState(0);
        }
    }
    // Use this for initialization
    void Start()
    {
        sliderValue = raceSlider.value;
        Time.timeScale = 1;
        // Level 1 starts at the first tutorial panel and later levels at the last one, paused
        // either way.
        int level = PlayerPrefs.GetInt("level", 1);
        if (level == 1)
        {
            teach[0].SetActive(true);
            Time.timeScale = 0f;
        }
        else
        {
            teach[teach.Length - 1].SetActive(true);
            Time.timeScale = 0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Shown as twice the distance in thousands of units, e.g. 1500 units gives round(1.5 * 2)
        // = 3.
        float distance = Mathf.Round(Vector3.Distance(startingPoint.transform.position, transform.position));
        txtTotalCoveredDistance.text = "" + Mathf.Round((distance / 1000) * 2);

        // After SliderUp, the throttle drops by 0.008 each frame until it reaches zero or the
        // player moves the slider.
        if (sliderUp && sliderValue > 0)
        {
            sliderValue = sliderValue - 0.008f;
            raceSlider.value = sliderValue;
        }

        if (sliderValue > 0)
            transform.Translate(-Vector3.forward * Time.deltaTime * sliderValue * speed);

        txtSliderValue.text = "Slider Value " + sliderValue;
        // This runs after the move, so engaging the brake still allows one frame at the old value
        // before it is zeroed.
        if (brakeDown)
        {
            sliderValue = 0;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {

        }
    }

    public void ChangeSliders()
    {
        if (sliderValue < 0.3)
        {
        }
        // A value other than the one the decay wrote means the player holds the throttle again.
        if (raceSlider.value != sliderValue)
            sliderUp = false;
        if (!brakeDown)
            sliderValue = raceSlider.value;
    }

    public void SliderUp()
    {
        sliderUp = true;
        Debug.Log("Slider Up");
    }

    public void TrainHorn(AudioSource trainHorn)
    {
        trainHorn.Play();
    }

    /// <summary>
    /// Between 0.5 and 0.9 the brake keeps its previous state; above 0.9 it also resets the
    /// throttle slider.
    /// </summary>
    public void BrakeSliderChange(float brakeSliderValue)
    {
        if (brakeSliderValue > 0.9f)
        {
            brakeDown = true;
            raceSlider.value = 0;
        }
        else if(brakeSliderValue < 0.5f)
        {
            brakeDown = false;
        }
    }

    public void NextLevel()
    {
        Time.timeScale = 1f;
        int level = PlayerPrefs.GetInt("level", 1);
        Application.LoadLevel("Level " + level);
    }

    public void Back()
    {
        Time.timeScale = 1f;
        Application.LoadLevel("MainMenu");
    }

    public void Replay()
    {
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Each call toggles both wiper animations together.
    /// </summary>
    public void PlayWiper()
    {
        if (!wiperAnim)
        {
            anim1.Play();
            anim2.Play();
            wiperAnim = true;
        }
        else
        {
            anim1.Stop();
            anim2.Stop();
            wiperAnim = false;
        }
    }
}
