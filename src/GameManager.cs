/*
 * Holds choices shared between scenes, such as the chosen vehicle, level and control scheme and a
 * Truck_Cars object, in one instance created when first needed.
 */
using UnityEngine;




public class GameManager  {

    private static GameManager instance;

    public bool car_park;

    public GameObject car;

    public int selected_Car;

    public int selected_Level;

    public int selected_Controll;

    public GameObject Truck_Cars;

    public int Character_Number;




    private GameManager()
    {

        

    }

    public static GameManager Instance
    {

        get
        {

            // Created on first access and kept in a static field, so later calls and later scenes
            // get the same object.
            if (instance == null)
            {

                instance = new GameManager();
            }
            return instance;

        }
    }


}
