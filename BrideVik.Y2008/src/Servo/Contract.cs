/*
 * Holds the contract identifier string that names the servo service.
 */
using System;

namespace BrideVik.Servo
{
    public sealed class Contract
    {
        public const String Identifier = "http://schemas.ixrelix.com/2008/09/bridevik.servo.html";
    }
}
