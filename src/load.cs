/*
 * Restores saved progress from PlayerPrefs at startup and applies it. It writes coins and the kill
 * count into menugarage's static fields and reads the engine, transmission and wheel levels into
 * this component. It then copies the matching values into the CarControllerV2 on car01prefab.
 * Torque and top speed come from level fields on the garage's menugarage. The wheel level also
 * selects the car's wheel transforms and which wheel models are shown on the car and in the
 * garage. Every key that is missing defaults to 0, and the reads must finish before the levels are
 * applied.
 */
using UnityEngine;

public class load : MonoBehaviour
{
    //ссылка на объект
    public Transform car01prefab;
    /// <summary>
    /// The Transform whose menugarage component supplies the per-level torque, speed and wheel
    /// objects.
    /// </summary>
    public Transform garage;
    /// <summary>
    /// Levels are stored as floats and matched with ==, so only the whole values 0 to 3 (0 to 2 for
    /// wheels) select a setting.
    /// </summary>
    public float EngineLvl;
    public float TransLvl;
    public float WheelLvl;
    public float ColorLvl;

    // Use this for initialization
    void Start()
    {
        //проверка на ключ
        if (PlayerPrefs.HasKey("coins"))
        {
            //считывание переменной
            menugarage.coins = PlayerPrefs.GetFloat("coins");
        }
        else
        {
            //первое присвоение
            menugarage.coins = 0;
        }
        // Reading the kill count here gives AI_zombie2 a starting value to increment and save back
        // under the same check_zombie key.
        if (PlayerPrefs.HasKey("check_zombie"))
        {
            //считывание переменной
            menugarage.killed_zombies = PlayerPrefs.GetFloat("check_zombie");
        }
        else
        {
            //первое присвоение
            menugarage.killed_zombies = 0;
        }
        if (PlayerPrefs.HasKey("EngineLVL"))
        {
            //считывание переменной
            EngineLvl = PlayerPrefs.GetFloat("EngineLVL");
        }
        else
        {
            //первое присвоение
            EngineLvl = 0;
        }
        if (PlayerPrefs.HasKey("TransLVL"))
        {
            //считывание переменной
            TransLvl = PlayerPrefs.GetFloat("TransLVL");
        }
        else
        {
            //первое присвоение
            TransLvl = 0;
        }
        if (PlayerPrefs.HasKey("WheelLVL"))
        {
            //считывание переменной
            WheelLvl = PlayerPrefs.GetFloat("WheelLVL");
        }
        else
        {
            //первое присвоение
            WheelLvl = 0;
        }


        //вызов функции загрузки значения
        if (EngineLvl==0)
        {
            // EngineLvl picks one of four torque values; a saved level outside 0 to 3 matches no
            // branch and leaves EngineTorque unchanged.
            car01prefab.GetComponent<CarControllerV2>().EngineTorque = garage.GetComponent<menugarage>().EngineTorqueLvl_0;
        }
        if (EngineLvl == 1)
        {
            car01prefab.GetComponent<CarControllerV2>().EngineTorque = garage.GetComponent<menugarage>().EngineTorqueLvl_1;
        }
        if (EngineLvl == 2)
        {
            car01prefab.GetComponent<CarControllerV2>().EngineTorque = garage.GetComponent<menugarage>().EngineTorqueLvl_2;
        }
        if (EngineLvl == 3)
        {
            car01prefab.GetComponent<CarControllerV2>().EngineTorque = garage.GetComponent<menugarage>().EngineTorqueLvl_3;
        }
        if (TransLvl == 0)
        {
            // TransLvl maps the same way onto maxSpeed, for example level 2 copies MaxSpeedLvl_2.
            car01prefab.GetComponent<CarControllerV2>().maxSpeed = garage.GetComponent<menugarage>().MaxSpeedLvl_0;
        }
        if (TransLvl == 1)
        {
            car01prefab.GetComponent<CarControllerV2>().maxSpeed = garage.GetComponent<menugarage>().MaxSpeedLvl_1;
        }
        if (TransLvl == 2)
        {
            car01prefab.GetComponent<CarControllerV2>().maxSpeed = garage.GetComponent<menugarage>().MaxSpeedLvl_2;
        }
        if (TransLvl == 3)
        {
            car01prefab.GetComponent<CarControllerV2>().maxSpeed = garage.GetComponent<menugarage>().MaxSpeedLvl_3;
        }
        if (WheelLvl == 0)
        {
            // The wheel level swaps all four wheel references used by CarControllerV2 to the
            // matching set, for example level 1 uses the FL, FR, RL and RR transforms ending in 1.
            car01prefab.GetComponent<CarControllerV2>().FrontLeftWheelT = car01prefab.GetComponent<CarControllerV2>().FLWheelTransform0;
            car01prefab.GetComponent<CarControllerV2>().FrontRightWheelT = car01prefab.GetComponent<CarControllerV2>().FRWheelTransform0;
            car01prefab.GetComponent<CarControllerV2>().RearLeftWheelT = car01prefab.GetComponent<CarControllerV2>().RLWheelTransform0;
            car01prefab.GetComponent<CarControllerV2>().RearRightWheelT = car01prefab.GetComponent<CarControllerV2>().RRWheelTransform0;
            // Exactly one of the three wheel models on the car is left active, and the next line
            // does the same for the models shown in the garage.
            garage.GetComponent<menugarage>().wheels0.active = true; garage.GetComponent<menugarage>().wheels1.active = false; garage.GetComponent<menugarage>().wheels2.active = false;
            garage.GetComponent<menugarage>().wheels0garage.active = true; garage.GetComponent<menugarage>().wheels1garage.active = false; garage.GetComponent<menugarage>().wheels2garage.active = false;
        }
        if (WheelLvl == 1)
        {
            car01prefab.GetComponent<CarControllerV2>().FrontLeftWheelT = car01prefab.GetComponent<CarControllerV2>().FLWheelTransform1;
            car01prefab.GetComponent<CarControllerV2>().FrontRightWheelT = car01prefab.GetComponent<CarControllerV2>().FRWheelTransform1;
            car01prefab.GetComponent<CarControllerV2>().RearLeftWheelT = car01prefab.GetComponent<CarControllerV2>().RLWheelTransform1;
            car01prefab.GetComponent<CarControllerV2>().RearRightWheelT = car01prefab.GetComponent<CarControllerV2>().RRWheelTransform1;
            garage.GetComponent<menugarage>().wheels0.active = false; garage.GetComponent<menugarage>().wheels1.active = true; garage.GetComponent<menugarage>().wheels2.active = false;
            garage.GetComponent<menugarage>().wheels0garage.active = false; garage.GetComponent<menugarage>().wheels1garage.active = true; garage.GetComponent<menugarage>().wheels2garage.active = false;
        }
        if (WheelLvl == 2)
        {
            car01prefab.GetComponent<CarControllerV2>().FrontLeftWheelT = car01prefab.GetComponent<CarControllerV2>().FLWheelTransform2;
            car01prefab.GetComponent<CarControllerV2>().FrontRightWheelT = car01prefab.GetComponent<CarControllerV2>().FRWheelTransform2;
            car01prefab.GetComponent<CarControllerV2>().RearLeftWheelT = car01prefab.GetComponent<CarControllerV2>().RLWheelTransform2;
            car01prefab.GetComponent<CarControllerV2>().RearRightWheelT = car01prefab.GetComponent<CarControllerV2>().RRWheelTransform2;
            garage.GetComponent<menugarage>().wheels0.active = false; garage.GetComponent<menugarage>().wheels1.active = false; garage.GetComponent<menugarage>().wheels2.active = true;
            garage.GetComponent<menugarage>().wheels0garage.active = false; garage.GetComponent<menugarage>().wheels1garage.active = false; garage.GetComponent<menugarage>().wheels2garage.active = true;
        }
    }
}
