/*
 * Declares a CCR port set that carries responses, all-input responses or exceptions.
 */
using System;
using Microsoft.Ccr.Core;

namespace IxreLix
{
  class VEXDataPort : PortSet<VEXResponse, VEXResponseGetAllInput, Exception>
  {
  }
}
