/*
 * Draws a minimap under map. The point marker follows the player's world position scaled by 20.
 * setBlock places one Image per block, copied from pointBlock[0], and setBlockChange turns a
 * block's Image blue when that block is caught. The player and blocks arrive through SendMessage
 * receivers called by BlockCheck on this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Map : MonoBehaviour {

    SpriteRenderer spriteRenderer;

    public GameObject map;
    public GameObject point;
    public GameObject player;

    public List<Image> pointBlock;
    public List<Image> block = new List<Image>();


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // player stays empty until setPlayer is called, so the marker does not move before then.
        if (player)
        {
            Vector3 _pos = player.transform.position;
            point.transform.localPosition = _pos * 20;

        }

        //for dobber
        if (block.Count > 0)
        {
            for (int i = 0; i < block.Count; i++)
            {
            }
        }
    }

    void setPlayer(GameObject playerA)
    {
        player = playerA;
    }

    void setBlock(GameObject[] blockA)
    {
        for (int i = 0; i < blockA.Length; i++)
        {
            // Images are added in the same order as the block array, so an index passed to
            // setBlockChange points to the matching marker.
            Image blockImage = Instantiate(pointBlock[0],blockA[i].transform.position, Quaternion.identity) as Image;
            blockImage.transform.parent = map.transform;
            Vector3 _pos = blockA[i].transform.position;
            // Example: a block at world (1.5, -2, 0) goes to local (30, -40, 0) inside the map.
            blockImage.transform.localPosition = _pos * 20;
            block.Add(blockImage);
        }

    }

    void setBlockChange(int i)
    {
        block[i].color = Color.blue;
    }

  
}
