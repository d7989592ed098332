using System;
using System.IO;

namespace BQ2W7QiBNeFOeFvYo2
{
internal partial class vSScsIO2TtoHtQullp
{
 // Constants 
 ///<summary>Code retour OK</summary>
private const int lj9Zq3XGwU = 0;
 ///<summary>Code retour. Problème fichier inexistant</summary>
private const int SAZZVXv33v = 150;
 ///<summary>Code retour OK</summary>
private const int NjvZvuNn3k = 0;
 ///<summary>Code retour. Problème fichier inexistant</summary>
private const int fr = 150;
 ///<summary>Controle valeur maxi zone type document</summary>
public const int mvBZkcsV6k = 21;
 ///<summary>Controle valeur mini zone type document</summary>
public const int dxxZwFDi1W = 3;

 // Private variables 
private object APPZWXc9re;
private object fs;
private object xTDZUBkciD;
private int nMDZbMLuqs;
private object ft;
private int TP5ZPu3EIf;
private int sviZMFKuOy;
private object beVZ1L3LZv;
private object b6aZDpA6tJ;
private int Z3HZ9bWTgc;
private int pZXZHNv0lq;
private object IoDZQew05v;

public object k7WZfX4631;
public object dGIZJ5o4vN;
public object pZTZXgvZsv;
public object k9LZuB2GDG;
public object KeyZh8vLsw;

private static Comparison<FileInfo> qxNZcmLmmk;

 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
 [System.Runtime.CompilerServices.SpecialName]
public void po1ZT35D6j(configuration.OConfig config)
{ APPZWXc9re = config; }
 /// <summary>
 /// The stored object is cast back on every read, so it throws InvalidCastException if APPZWXc9re
 /// holds something other than an OConfig.
 /// </summary>
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
 [System.Runtime.CompilerServices.SpecialName]
public configuration.OConfig hAtZdU2aph()
{ return((configuration.OConfig) APPZWXc9re); }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
 [System.Runtime.CompilerServices.SpecialName]
public void U5TZn9qSrX(string value)
{ fs = value; }

 // Fonction qui va lire l'odre reçu et déterminera le sens de l'échange. 
 // Fonctions de lecture des données envoyées par l'interface. 
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Nh5Z9HCZh (string order, string target, string key)
{
 // The order must hold at least three dot-separated parts; with fewer, reading parts[1] or
 // parts[2] throws IndexOutOfRangeException, and any parts after the third are ignored.
 string[] parts = order.Split(new char[] { '.' });
 k7WZfX4631 = parts[0];
 dGIZJ5o4vN = parts[1];
 pZTZXgvZsv = parts[2];

 // The target is recorded and WWHOZcbsk runs only when it is non-empty and SuX5TYL2O accepts it;
 // otherwise k9LZuB2GDG keeps its earlier value.
 if (target != string.Empty && SuX5TYL2O(target))
 {
    k9LZuB2GDG = target;
    WWHOZcbsk();
 }

 // As with the target, a rejected or empty key leaves KeyZh8vLsw unchanged and XvSiScsI2 is not
 // called.
 if (key != string.Empty && fu(key))
 {
    KeyZh8vLsw = key;
    XvSiScsI2(key);
 }
}
}
}
