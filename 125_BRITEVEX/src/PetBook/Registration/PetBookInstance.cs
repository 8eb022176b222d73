/*
 * Holds a built pet book's scope, config and controller. Start initializes and then starts the
 * controller. Dispose stops and disposes the controller before disposing the scope it came from.
 */
using System;
using Autofac;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models.BookComponentConfigs;

namespace BRITEVEX.PetBook.Registration
{
	public class PetBookInstance : IDisposable
	{
		public ILifetimeScope Scope;
		public PetBookAndComponentsConfig Config;
		public PetBookController PetBookController;

		public void Dispose()
		{
			PetBookController.Stop();
			PetBookController.Dispose();
			Scope.Dispose();
		}

		public void Start()
		{
			PetBookController.Initialize();
			PetBookController.Start();
		}
	}
}
