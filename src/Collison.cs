/*
 * Reacts to the player's collisions: touching an object tagged obstacle plays the fail particles
 * and sound, then reloads the current scene after one second. Touching an object tagged landingpad
 * plays the success effects, then loads the next scene. Once either sequence starts,
 * istransitioning blocks further collision handling, and the movement component is disabled so
 * input stops during the delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Collison : MonoBehaviour
{
    AudioSource source; 
    ParticleSystem Particle;
    [SerializeField] AudioClip success;
    [SerializeField] AudioClip fail;
    [SerializeField] ParticleSystem successParticle;
    [SerializeField] ParticleSystem failparticle;
    bool istransitioning = false;

    void Start() {
       source = GetComponent<AudioSource>(); 
    }
    
    
    void Update() {
        cheat();
    }

    void OnCollisionEnter(Collision other) {
        // Both checks require istransitioning to be false, so only the first qualifying collision
        // starts a sequence.
        if(other.gameObject.tag == "obstacle" && istransitioning!=true) {
            StartSeq();
        }
        if(other.gameObject.tag == "landingpad" && istransitioning!=true) {
            LoadSeq();
        }        
    }
    /// <summary>
    /// Pressing L jumps straight to the next scene, with no delay and no check of istransitioning.
    /// </summary>
    void cheat() {
        if(Input.GetKeyDown(KeyCode.L)) {
            LoadLevel();
        }
    }
    void StartSeq() {
        istransitioning = true;
        failparticle.Play();
        source.PlayOneShot(fail);
        GetComponent<movement>().enabled= false;
        // Invoke finds the method by its name string, so renaming ReloadLevel or LoadLevel breaks
        // the delayed load without a compile error.
        Invoke("ReloadLevel",1f);
    }
    void LoadSeq() {
        istransitioning = true;
        successParticle.Play();
        source.PlayOneShot(success);
        GetComponent<movement>().enabled= false;
        Invoke("LoadLevel", 1f);
    }
    void LoadLevel() {
        int nextSceneIndex = SceneManager.GetActiveScene().buildIndex + 1;
      // Past the last scene it wraps back to index 0. With 3 scenes in build settings, scene 2
      // gives 3, which equals the count, so scene 0 loads.
      if(nextSceneIndex == SceneManager.sceneCountInBuildSettings) {
        SceneManager.LoadScene(0);
        return;
      }
      SceneManager.LoadScene(nextSceneIndex);
    }
    void ReloadLevel() {
       SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }
    }
