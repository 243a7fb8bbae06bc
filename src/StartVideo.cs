/*
 * Loads the "anfangsVideoOriginal" clip from Resources and plays it on start. Each frame the
 * sprite gets a non-zero alpha while the video plays and alpha 0 otherwise.
 */
using UnityEngine;
using UnityEngine.Video;

public class StartVideo : MonoBehaviour
{
  private float timePlaying;
    
  void Start()
  {
      timePlaying = 0f;
      GetComponent<VideoPlayer>().clip = Resources.Load("anfangsVideoOriginal") as VideoClip;
      GetComponent<VideoPlayer>().Play();
  }

  // Update is called once per frame
  void Update()
  {
      if (GetComponent<VideoPlayer>().isPlaying) {
          timePlaying += Time.deltaTime;
          GetComponent<SpriteRenderer>().color = new Color(255f, 255f, 255f, 255f);

          // After 33.5 s of counted play time, the video is rewound to frame 0 and the count
          // starts again.
          if(timePlaying >= 33.5) {
            Debug.Log("startAgain");
            GetComponent<VideoPlayer>().frame = 0;
            timePlaying = 0f;
          }
      } else {
          GetComponent<SpriteRenderer>().color = new Color(255f, 255f, 255f, 0f);
      }
  }
}
