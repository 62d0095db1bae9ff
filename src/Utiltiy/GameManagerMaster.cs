using UnityEngine;
using UnityEngine.SceneManagement;

namespace Utiltiy
{
    /// <summary>
    /// Starts the level LevelState.CurrentLevel names, shows the start and instruction pop-ups, and ends the
    /// level with the success or fail window. Skip and restart load the scene again.
    /// </summary>
    public class GameManagerMaster : MonoBehaviour
    {
        public LevelManager m_LevelManager;
        public GameObject m_StartPopUp;//holds LevelManager.m_StartText
        public GameObject m_InstructionsPopUp;//holds LevelManager.m_InsText
        public GameObject m_SuccessWindow;
        public GameObject m_FailWindow;

        [HideInInspector]
        public bool isfailed;

        void Start()
        {
            LevelState.levelUncleared();
            switch (LevelState.CurrentLevel)
            {
                case 1:
                    // Once the tutorial has been played, TutorialWait places the player and shows the start pop-up.
                    if (PlayerPrefs.GetInt("Tutorial") == 1)
                        m_LevelManager.Tutorial();
                    else
                        m_LevelManager.LevelOne();
                    return;
                case 2: m_LevelManager.LevelTwo(); break;
                case 3:
                    m_LevelManager.LevelThree();
                    m_LevelManager.Invoke("Levelthreedelay", 6f);
                    // The start pop-up waits for the texts Levelthreedelay sets.
                    Invoke("ShowStartPopUp", 6f);
                    return;
                case 4: m_LevelManager.LevelFour(); break;
                case 5: m_LevelManager.LevelFive(); break;
                case 6: m_LevelManager.LevelSix(); break;
                case 7: m_LevelManager.LevelSeven(); break;
                case 8: m_LevelManager.LevelEight(); break;
                case 9: m_LevelManager.LevelNine(); break;
                case 10: m_LevelManager.LevelTen(); break;
                default: return;
            }
            ShowStartPopUp();
        }

        void Update()
        {
            if (isfailed && !m_FailWindow.activeSelf)
            {
                m_FailWindow.SetActive(true);
                LevelState.increasefailCounter();
            }
            if (LevelState.levelCleared() && !m_SuccessWindow.activeSelf)
            {
                m_SuccessWindow.SetActive(true);
                GetComponent<CLProgress>().updateLevel("Level", LevelState.CurrentLevel);
                if (LevelState.CurrentLevel == 1)
                    PlayerPrefs.SetInt("Tutorial", 1);
            }
        }

        public void InstructionsUp()
        {
            m_InstructionsPopUp.SetActive(true);
        }

        public void ShowStartPopUp()
        {
            m_StartPopUp.SetActive(true);
        }

        public void SkipLevel()
        {
            LevelState.CurrentLevel++;
            Restart();
        }

        public void Restart()
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
