/*
 * Draws the waypoint route in the editor. The child transforms of this object, in hierarchy order,
 * are collected into path and joined by lines.
 */
using UnityEngine;

[System.Serializable]
public class AIPath : MonoBehaviour
{
    public Transform[]  path;
    public Color rayColor=Color.white;

    void  OnDrawGizmos (){
        Gizmos.color=rayColor;

        Transform[] _path=transform.GetComponentsInChildren<Transform>();
        // GetComponentsInChildren also returns this transform, hence one slot fewer: 3 children
        // give 4 results and 3 nodes.
        path=new Transform[_path.Length-1];
        var  b=0;
        
        foreach (Transform node in _path)
        {
           if (node!=transform)
           {
              path[b++]=node;
           }
        }

        for(var  i=0 ; i<path.Length ; ++i){
            var tPos=path[i].position;
            
            if(i>0){
                var  pPos=path[i-1].position;
                Gizmos.DrawLine (pPos, tPos);
                // The first node gets no sphere.
                Gizmos.DrawWireSphere(tPos,0.3f);       
            }
        }

    }
}
