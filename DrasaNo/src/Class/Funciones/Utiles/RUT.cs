/*
 * Validates a RUT written as digits, a hyphen and a check character. It recomputes that character
 * in Digito and compares it with the last one.
 */
using System;
using System.Text.RegularExpressions;

namespace DrasaNo.Class.Funciones.Utiles
{
  public class RUT
  {
    public static bool Valido(string rut)
    {
      rut = rut.Replace(".","").ToUpper();
      Regex expresion = new Regex("^([0-9]+-[0-9K])$");
      return 
       expresion.IsMatch(rut) 
        &&
       rut.Substring(rut.Length - 1, 1) ==
       Digito(int.Parse(rut.Substring(0, rut.Length - 2)));
    }
    public static string Digito(int rut)
    {
      int suma = 0;
      int multiplicador = 1;
      
      // Weights 2–7 repeat from the rightmost digit. For example, 12345678 sums to 138, and 11 −
      // 138 mod 11 = 5. Results of 11 and 10 become 0 and K.
      for (; rut != 0; rut /= 10){
        multiplicador++;
			
        if (multiplicador == 8){
          multiplicador = 2; 
        }
				
        suma += (rut % 10) * multiplicador;
      }
			
      suma = 11 - suma % 11;
			
      if (suma == 11){
        return "0";
      }
      else if (suma == 10){
        return "K";
      }else{
        return suma.ToString(); 
      }
    }
  }
  
}
