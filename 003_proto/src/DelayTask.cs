/*
 * Pairs a countdown in seconds with the action run once it expires.
 */
using System;

public class DelayTask
{
    public float Delay;

    public Action Do;
}
