/*
 * Computes the percentage change from an initial case to a current case for one measured quantity.
 * The single method passes both values through the display formatter matching the data type,
 * parses the formatted text back to a number and compares those. The percentage therefore reflects
 * the values as formatted for display rather than the raw inputs.
 */
using System;
using dallalor.Core.Helpers;

namespace dallalor.Desktop.Forms
{
	public partial class frmComparacion : BaseForm
	{
		private double CalcularPorcentajeComparacion(double valorCasoInicial, double valorCasoActual, dallalor.Core.Enums.enTipoDato tipo)
		{
			// Stays 0 when the type has no case below or when the initial value formats to zero,
			// so a zero baseline yields 0 instead of a division by zero.
			double num = 0.0;
			switch (tipo)
			{
			// Every case applies current / initial * 100 - 100; for example initial 50 and current
			// 60 give 60 / 50 * 100 - 100 = 20, and current 40 gives -20.
			case dallalor.Core.Enums.enTipoDato.VELOCIDAD:
				// double.Parse reads the formatted text with the current culture, so the
				// formatter's output must parse under that culture or a FormatException is thrown.
				if (double.Parse(dallalor.Core.Helpers.Formato.velocidadParaMostrar(valorCasoInicial)) != 0.0)
				{
					num = double.Parse(dallalor.Core.Helpers.Formato.velocidadParaMostrar(valorCasoActual)) / double.Parse(dallalor.Core.Helpers.Formato.velocidadParaMostrar(valorCasoInicial)) * 100.0 - 100.0;
				}
				break;
			case dallalor.Core.Enums.enTipoDato.ACELERACION:
				if (double.Parse(dallalor.Core.Helpers.Formato.aceleracionParaMostrar(valorCasoInicial)) != 0.0)
				{
					num = double.Parse(dallalor.Core.Helpers.Formato.aceleracionParaMostrar(valorCasoActual)) / double.Parse(dallalor.Core.Helpers.Formato.aceleracionParaMostrar(valorCasoInicial)) * 100.0 - 100.0;
				}
				break;
			case dallalor.Core.Enums.enTipoDato.NIV:
				if (double.Parse(dallalor.Core.Helpers.Formato.nivParaMostrar(valorCasoInicial)) != 0.0)
				{
					num = double.Parse(dallalor.Core.Helpers.Formato.nivParaMostrar(valorCasoActual)) / double.Parse(dallalor.Core.Helpers.Formato.nivParaMostrar(valorCasoInicial)) * 100.0 - 100.0;
				}
				break;
			case dallalor.Core.Enums.enTipoDato.NIV_LONGITUD:
				if (double.Parse(dallalor.Core.Helpers.Formato.nivLongitudParaMostrar(valorCasoInicial)) != 0.0)
				{
					num = double.Parse(dallalor.Core.Helpers.Formato.nivLongitudParaMostrar(valorCasoActual)) / double.Parse(dallalor.Core.Helpers.Formato.nivLongitudParaMostrar(valorCasoInicial)) * 100.0 - 100.0;
				}
				break;
			case dallalor.Core.Enums.enTipoDato.NIP:
				if (double.Parse(dallalor.Core.Helpers.Formato.nipParaMostrar(valorCasoInicial)) != 0.0)
				{
					num = double.Parse(dallalor.Core.Helpers.Formato.nipParaMostrar(valorCasoActual)) / double.Parse(dallalor.Core.Helpers.Formato.nipParaMostrar(valorCasoInicial)) * 100.0 - 100.0;
				}
				break;
			case dallalor.Core.Enums.enTipoDato.NIP_LONGITUD:
				if (double.Parse(dallalor.Core.Helpers.Formato.nipLongitudParaMostrar(valorCasoInicial)) != 0.0)
				{
					num = double.Parse(dallalor.Core.Helpers.Formato.nipLongitudParaMostrar(valorCasoActual)) / double.Parse(dallalor.Core.Helpers.Formato.nipLongitudParaMostrar(valorCasoInicial)) * 100.0 - 100.0;
				}
				break;
			// This case formats with the distance formatter rather than one named after the type.
			case dallalor.Core.Enums.enTipoDato.HILO:
				if (double.Parse(dallalor.Core.Helpers.Formato.distanciaParaMostrar(valorCasoInicial)) != 0.0)
				{
					num = double.Parse(dallalor.Core.Helpers.Formato.distanciaParaMostrar(valorCasoActual)) / double.Parse(dallalor.Core.Helpers.Formato.distanciaParaMostrar(valorCasoInicial)) * 100.0 - 100.0;
				}
				break;
			case dallalor.Core.Enums.enTipoDato.PRESION:
				if (double.Parse(dallalor.Core.Helpers.Formato.presionParaMostrar(valorCasoInicial)) != 0.0)
				{
					num = double.Parse(dallalor.Core.Helpers.Formato.presionParaMostrar(valorCasoActual)) / double.Parse(dallalor.Core.Helpers.Formato.presionParaMostrar(valorCasoInicial)) * 100.0 - 100.0;
				}
				break;
			case dallalor.Core.Enums.enTipoDato.TIEMPO:
				if (double.Parse(dallalor.Core.Helpers.Formato.tiempoParaMostrar(valorCasoInicial)) != 0.0)
				{
					num = double.Parse(dallalor.Core.Helpers.Formato.tiempoParaMostrar(valorCasoActual)) / double.Parse(dallalor.Core.Helpers.Formato.tiempoParaMostrar(valorCasoInicial)) * 100.0 - 100.0;
				}
				break;
			}
			// Rounds to two decimals, e.g. 12.3456 becomes 12.35; exact midpoints round to the
			// even digit by default.
			return Math.Round(num, 2);
		}
	}
}
