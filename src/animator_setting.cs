using UnityEngine;

public class animator_setting : MonoBehaviour
{
    /// <summary>
    /// Indexes are fixed by their callers: normal_player_se uses 0, pipe_Scr uses 1 and ropeenter
    /// uses anim_index.
    /// </summary>
    public RuntimeAnimatorController[] player_animator;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
