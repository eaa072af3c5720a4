/*
 * Exposes monthly plans over HTTP under /api/ics/blend/plans/month-plan. It adds a latest-plan
 * lookup and a report list to the usual create, read, update and delete actions. Every action
 * forwards directly to the injected IBlendMonthPlanAppService, so any rule about plans lives in
 * that service. Create and update take different DTO types, so the two operations can accept
 * different fields.
 */
using Zalvotia.Ics.Blend.Localization;
using Zalvotia.Ics.Blend.Plans;
using Zalvotia.Ics.Blend.Plans.Dtos;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;

namespace Zalvotia.Ics.Blend.Plans;

[RemoteService(true, Name = "Blend")]
[Route("/api/ics/blend/plans/month-plan")]
public class BlendMonthPlanController : BlendController, IBlendMonthPlanAppService
{
	private readonly IBlendMonthPlanAppService _service;

	public BlendMonthPlanController(IBlendMonthPlanAppService service)
	{
		_service = service;
	}

    [HttpPost]
	[Route("")]
	public virtual Task<BlendMonthPlanDto> CreateAsync(CreateBlendMonthPlanDto input)
	{
		return _service.CreateAsync(input);
	}

    [HttpPut]
    [Route("{id}")]
    public virtual Task<BlendMonthPlanDto> UpdateAsync(Guid id, UpdateBlendMonthPlanDto input)
	{
		return _service.UpdateAsync(id, input);
	}

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
	{
		return _service.DeleteAsync(id);
	}

    [HttpGet]
    [Route("{id}")]
    public virtual Task<BlendMonthPlanDto> GetAsync(Guid id)
	{
		return _service.GetAsync(id);
	}

    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<BlendMonthPlanDto>> GetListAsync(BlendMonthPlanGetListInput input)
	{
		return _service.GetListAsync(input);
	}

    [HttpGet]
	[Route("last")]
	public virtual Task<BlendMonthPlanDto> GetLastAsync()
	{
		return _service.GetLastAsync();
	}

	[HttpGet]
	[Route("report-list")]
	public virtual Task<ListResultDto<BlendMonthPlanReportDto>> GetReportListAsync()
	{
		return _service.GetReportListAsync();
	}
}
