using UnityEngine;

public class setActiveFalse : MonoBehaviour
{

   /// <summary>
   /// Hides this object; invoked by name, for example from an animation event.
   /// </summary>
   void setactiveFalse()
    {
        gameObject.SetActive(false);
    }
}
