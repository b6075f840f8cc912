-- 入口: C# 加载完脚本后调用这里的全局函数

local updateController = nil

-- 更新完毕, 脚本已加载: 把进度条走满, UpdateView 到 1 时调用 GameStart
function SetUpdateController(ctl)
	updateController = ctl
	Log("Lua: SetUpdateController")
	ctl:SetProgressBarRate(1)
end

-- GameStart 之后调用: 游戏开始
function OnProgress()
	gameState = GameState.Started
	Log("Lua: OnProgress, game started")
end
