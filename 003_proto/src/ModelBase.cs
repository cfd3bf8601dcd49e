/*
 * Base for map models that keep the march data they currently display.
 */
using UnityEngine;

public class ModelBase : MonoBehaviour
{
    //用于记录模型当前使用的行军数据，
		public marchinfo CurrentMarchInfo{ get; protected set;}
}
