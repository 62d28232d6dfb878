using UnityEngine;

public class setActiveFalse : MonoBehaviour
{

   /// <summary>
   /// There are no callers in these files. It can be invoked by name, for example from an animation
   /// event.
   /// </summary>
   void setactiveFalse()
    {
        gameObject.SetActive(false);
    }
}
